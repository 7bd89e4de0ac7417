/*
 * Holds a single reference to a WJSSMatCardComponent and nothing else.
 */
namespace ET
{
    public class WJSSJiaoHuaJiExcuteComponent : Entity
    {
        public WJSSMatCardComponent matCom;
    }
}
