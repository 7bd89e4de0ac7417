/*
 * Wires the parent WJSSSkillEntity so that executing it calls Excute. Awake caches the skill and
 * assigns its ExcuteAction. The destroy hook does nothing, so the assigned action stays on the
 * skill.
 */
using fui_common;

namespace ET
{
    [FriendClass(typeof(DZXYLogicComponent))]
    public static class DZXYLogicComponentSystem
    {
        public static void Excute(this DZXYLogicComponent self)
        {
            // This only creates the buff from its skill.
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }

        public class AwakeSystem : AwakeSystem<DZXYLogicComponent>
        {
            public override void Awake(DZXYLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DZXYLogicComponent>
        {
            public override void Destroy(DZXYLogicComponent self)
            {
                
            }
        }
    }
}
