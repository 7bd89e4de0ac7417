/*
 * Holds a single reference to a WJSSMatCardComponent and nothing else.
 */
namespace ET
{
    public class WJSSJiuHuLuExcuteComponent : Entity
    {
        public WJSSMatCardComponent matCom;
    }
}
