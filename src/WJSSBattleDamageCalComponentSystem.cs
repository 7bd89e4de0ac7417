/*
 * Resolves hits on a card. TakeDamage scales and applies the damage and calls Dead when HP falls
 * to zero or below. Dead runs at most once per life, zeroes HPBase and raises DeadAction.
 * ResetCache clears the death flag so the card can be reused.
 */
namespace ET
{
    [FriendOf(typeof(WJSSBattleDamageCalComponent))]
    public static class WJSSBattleDamageCalComponentSystem
    {
        public class AwakeSystem : AwakeSystem<WJSSBattleDamageCalComponent>
        {
            public override void Awake(WJSSBattleDamageCalComponent self)
            {
                // The component must be added under a WJSSBlockCardEntity, whose numCom every hit
                // reads and writes.
                self.CardEntity = self.GetParent<WJSSBlockCardEntity>();
                self.isDead = false;
            }
        }

        /// <summary>
        /// A cancelled request or a dead card takes nothing; else the damage, scaled by the
        /// request's DamagePct, is taken from HPBase. HP reaching 0 kills the card once.
        /// </summary>
        public static AttackDataResponse TakeDamage(this WJSSBattleDamageCalComponent self, AttackDataRequest request)
        {
            AttackDataResponse response = new AttackDataResponse();
            if (self.isDead || !request.isValid)
            {
                response.isDead = self.isDead;
                return response;
            }
            // This is integer maths: Damage 40 with DamagePct 25 gives 40*125/100 = 50, while
            // DamagePct -150 gives -20, which is clamped to 0 below. The dictionary must contain
            // DamagePct.
            int damage = request.Damage * (100 + request.TargetDamageTempModifyDict[NumericType.DamagePct]) / 100;
            if (damage < 0)
            {
                damage = 0;
            }
            self.CardEntity.numCom[NumericType.HPBase] = self.CardEntity.numCom[NumericType.HP] - damage;
            response.isValid = true;
            response.Damage = damage;
            if (self.CardEntity.numCom[NumericType.HP] <= 0)
            {
                self.Dead(response);
            }
            response.isDead = self.isDead;
            return response;
        }

        /// <summary>
        /// When called with no response, it makes one marked valid and dead, so DeadAction always
        /// receives a response.
        /// </summary>
        public static void Dead(this WJSSBattleDamageCalComponent self, AttackDataResponse rep = null)
        {
            if (self.isDead)
            {
                return;
            }
            self.isDead = true;
            self.CardEntity.numCom[NumericType.HPBase] = 0;
            self.DeadAction?.Invoke(rep ?? new AttackDataResponse { isValid = true, isDead = true });
        }

        /// <summary>
        /// Only the flag is cleared; HP is left as it is.
        /// </summary>
        public static void ResetCache(this WJSSBattleDamageCalComponent self)
        {
            self.isDead = false;
        }
    }
}
