/*
 * Ties a skill config to its combo; Dispose also disposes any attached buff, then clears it and
 * ExcuteAction.
 */
using System;

namespace ET
{
    public class WJSSSkillEntity : Entity
    {
        public WJSSEquipComboEntity combo;
        public WJSSSkillConfig skill;
        public BuffEntity buff;
        public Action ExcuteAction;

        public override void Dispose()
        {
            base.Dispose();
            buff?.Dispose();
            buff = null;
            ExcuteAction = null;
        }
    }
}
