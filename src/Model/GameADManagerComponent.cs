/*
 * Carries no state beyond a static Instance field.
 */
namespace ET
{
    public class GameADManagerComponent : Entity
    {
        public static GameADManagerComponent Instance;
    }
}
