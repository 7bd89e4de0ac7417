/*
 * Makes a buff turn part of one attack's damage into a one-time bonus. RequestHandle is hooked
 * into the parent buff's attack handling and stores four fifths of the request's damage in
 * DamageLeft. The next plain or cast damage-add query pays that amount out with a WuXing-based
 * bonus and then removes the buff.
 */
namespace ET
{
    [FriendClass(typeof(BMSGBuffComponent))]
    public static class BMSGBuffComponentSystem
    {
        public static AttackDataRequest RequestHandle(this BMSGBuffComponent self, AttackDataRequest request)
        {
            // Integer arithmetic: a Damage of 7 gives 28 / 5 = 5. The request is returned
            // unchanged.
            self.DamageLeft=request.Damage * 4/ 5;
            // Keeps at least 1 stored, because 0 means nothing is pending; a hit of 1 gives 4 / 5
            // = 0 and is raised to 1.
            if (self.DamageLeft<1)
            {
                self.DamageLeft = 1;
            }
            return request;
        }
        
        public static int AddDamageFunc(this BMSGBuffComponent self)
        {
            // Until RequestHandle has stored something, or after a payout, the query adds nothing
            // and keeps the buff.
            if (self.DamageLeft==0)
            {
                return 0;
            }
            // Example: WuXing 50 and DamageLeft 8 give 50 * 12 / 10 + 8 = 68.
            int damageAdd = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 12 / 10 + self.DamageLeft;
            // Cleared before the buff is removed, so a second query on the same component returns
            // 0.
            self.DamageLeft = 0;
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            return damageAdd;
        }
        
        public static int CastAddDamageFunc(this BMSGBuffComponent self,WJSSEquipConfig equip)
        {
            if (self.DamageLeft==0)
            {
                return 0;
            }
            // Same payout, clearing and removal as AddDamageFunc, reached through the buff's
            // CastGetDamageAdd delegate.
            int damageAdd = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 12 / 10 + self.DamageLeft;
            self.DamageLeft = 0;
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            return damageAdd;
        }

        public class AwakeSystem : AwakeSystem<BMSGBuffComponent>
        {
            public override void Awake(BMSGBuffComponent self)
            {
                // Binds this component's methods to the parent BuffEntity's delegates, so the buff
                // only reaches this logic after Awake has run.
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.CastGetDamageAdd = self.CastAddDamageFunc;
                self.buff.AttackHandleFunc = self.RequestHandle;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<BMSGBuffComponent>
        {
        }
    }
}
