/*
 * Gives a buff a flat bonus equal to the hero's current WuXing on both plain and cast damage
 * queries. AddCount counts ChuZhaoEnd calls to expire the buff. Refresh resets the count to 1,
 * each end increments it, and the buff is removed once the count passes 3.
 */
namespace ET
{
    [FriendClass(typeof(DGJJBuffComponent))]
    public static class DGJJBuffComponentSystem
    {
        public static int AddDamageFunc(this DGJJBuffComponent self)
        {
            // The numeric is read at query time, so a WuXing change takes effect on the next
            // query.
            return (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
        }
        
        public static int CastAddDamageFunc(this DGJJBuffComponent self,WJSSEquipConfig equip)
        {
            return (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
        }
        
        public static void Refresh(this DGJJBuffComponent self)
        {
            // Starting from 1, three ChuZhaoEnd calls take AddCount to 2, 3 and 4, and the third
            // call removes the buff.
            self.AddCount = 1;
        }
        
        public static void ChuZhaoEnd(this DGJJBuffComponent self,ChuZhaoInfoEntity info)
        {
            self.AddCount++;
            if (self.AddCount >3)
            {
                WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            }
        }

        public class AwakeSystem : AwakeSystem<DGJJBuffComponent>
        {
            public override void Awake(DGJJBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.CastGetDamageAdd = self.CastAddDamageFunc;
                self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
                self.buff.Refresh = self.Refresh;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DGJJBuffComponent>
        {
            public override void Destroy(DGJJBuffComponent self)
            {
                
            }
        }
    }
}
