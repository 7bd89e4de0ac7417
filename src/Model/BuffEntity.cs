using System;

namespace ET
{
    /// <summary>
    /// A buff in battle, child of the skill it comes from; its XXXBuffComponent fills the hooks
    /// that WJSSBattleInfoComponentSystem calls.
    /// </summary>
    public class BuffEntity : Entity
    {
        public WJSSSkillEntity from;
        public Action Refresh;
        public Func<int> GetDamageAdd;
        public Func<int> GetDamagePct;
        public Func<WJSSEquipConfig, int> CastGetDamageAdd;
        public Func<WJSSEquipConfig, int> CastGetDamagePct;
        public Func<AttackDataRequest, AttackDataRequest> AttackHandleFunc;
        public Action<ChuZhaoInfoEntity> ChuZhaoEnd;
        public Action TurnOverAction;
    }
}
