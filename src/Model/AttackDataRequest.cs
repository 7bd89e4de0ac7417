/*
 * One attack from one card to another: its damage, its damage type and whether it may crit.
 * TargetDamageTempModifyDict starts with DamagePct at 0.
 */
using System.Collections.Generic;

namespace ET
{
    public class AttackDataRequest
    {
        public WJSSBlockCardEntity from;
        public WJSSBlockCardEntity to;
        public int DamageType;
        public bool CanCritical;
        public int Damage;
        public bool isValid = true;
        public Dictionary<NumericType, int> TargetDamageTempModifyDict = new Dictionary<NumericType, int>() { { NumericType.DamagePct, 0 } };
    }
}
