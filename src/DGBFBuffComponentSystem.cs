/*
 * Gives a buff a flat damage bonus that depends on the hero's next weapon. AddDamageFunc returns
 * 75 percent of the hero's GenGu when that weapon's EquipType is 1, and 0 otherwise. ChuZhaoEnd
 * removes the buff, and both are bound to the parent BuffEntity in Awake.
 */
namespace ET
{
    [FriendClass(typeof(DGBFBuffComponent))]
    public static class DGBFBuffComponentSystem
    {
        
        public static int AddDamageFunc(this DGBFBuffComponent self)
        {
            int addValue=0;
            if (WJSSHeroCardComponentSystem.GetNextWeapon(WJSSHeroCardComponent.Instance).equipConfig.EquipType == 1)
            {
                // Example: GenGu 40 gives 40 * 75 / 100 = 30.
                addValue = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 75 / 100;
            }
            return addValue;
        }
        
        public static void ChuZhaoEnd(this DGBFBuffComponent self,ChuZhaoInfoEntity info)
        {
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
        }
        
        public class AwakeSystem : AwakeSystem<DGBFBuffComponent>
        {
            public override void Awake(DGBFBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
            }
        }
    }
}
