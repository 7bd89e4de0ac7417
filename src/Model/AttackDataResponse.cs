/*
 * Outcome of one attack: validity, whether the target died, and the damage.
 */
namespace ET
{
    public class AttackDataResponse
    {
        public bool isValid;
        public bool isDead;
        public long Damage;
    }
}
