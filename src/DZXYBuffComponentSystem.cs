/*
 * Lets a buff collect incoming attack damage into DamageMerge through RequestHandle. That sum,
 * together with the hero's GenGu, becomes a flat bonus on damage queries. Each plain or cast query
 * increments CastCount, and the eighth query removes the buff.
 */
namespace ET
{
    [FriendClass(typeof(DZXYBuffComponent))]
    public static class DZXYBuffComponentSystem
    {
        
        public static AttackDataRequest RequestHandle(this DZXYBuffComponent self, AttackDataRequest request)
        {
            // Counts 0 through 3 pass, so at most four requests add their Damage. Later requests
            // pass through untouched.
            if (self.DamageCount <=3)
            {
                self.DamageCount++;
                self.DamageMerge+=request.Damage;
            }
            return request;
        }
        
        public static int AddDamageFunc(this DZXYBuffComponent self)
        {
            // Example: GenGu 53 and DamageMerge 100 give 10 + 20 = 30 here. The cast path divides
            // by 10 instead, giving 5 + 10 = 15.
            int genguAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu]/5;
            int mergeAdd =self.DamageMerge / 5;
            self.CastCount++;
            // Both paths share CastCount, so any mix of eight queries ends the buff. The eighth
            // query still returns its bonus.
            if (self.CastCount>=8)
            {
                WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            }
            return genguAdd+mergeAdd;
        }
        
        public static int CastAddDamageFunc(this DZXYBuffComponent self,WJSSEquipConfig equip)
        {
            int genguAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu]/10;
            int mergeAdd =self.DamageMerge / 10;
            self.CastCount++;
            if (self.CastCount>=8)
            {
                WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            }
            return genguAdd+mergeAdd;
        }

        public class AwakeSystem : AwakeSystem<DZXYBuffComponent>
        {
            public override void Awake(DZXYBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.CastGetDamageAdd = self.CastAddDamageFunc;
                self.buff.AttackHandleFunc = self.RequestHandle;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DZXYBuffComponent>
        {
        }
    }
}
