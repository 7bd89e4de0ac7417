/*
 * Holds a single reference to a WJSSMatCardComponent and nothing else.
 */
namespace ET
{
    public class WJSSAddMatExcuteComponent : Entity
    {
        public WJSSMatCardComponent matCom;
    }
}
