/*
 * Bag state: the BagData, its FUI_BagCom view, and a static Instance.
 */
namespace ET
{
    public class WJSSBagComponent : Entity
    {
        public static WJSSBagComponent Instance;
        public BagData bagData;
        public FUI_BagCom bagCom;
    }
}
