using System;

namespace ET
{
    /// <summary>
    /// Takes the hits on a card (hero or monster) and reports its death once.
    /// </summary>
    public class WJSSBattleDamageCalComponent : Entity
    {
        public WJSSBlockCardEntity CardEntity;
        public bool isDead;
        public Action<AttackDataResponse> DeadAction;
    }
}
