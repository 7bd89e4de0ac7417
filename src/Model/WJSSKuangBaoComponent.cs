/*
 * Keeps a MapProgress value and exposes itself through a static Instance.
 */
namespace ET
{
    public class WJSSKuangBaoComponent : Entity
    {
        public static WJSSKuangBaoComponent Instance;
        public MapProgress progress;
    }
}
