/*
 * Makes executing the parent WJSSSkillEntity generate its buff. Awake stores the skill and sets
 * its ExcuteAction to Excute, and the destroy hook does nothing.
 */
namespace ET
{
    [FriendClass(typeof(DLJGZLogicComponent))]
    public static class DLJGZLogicComponentSystem
    {
        public static void Excute(this DLJGZLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }

        public class AwakeSystem : AwakeSystem<DLJGZLogicComponent>
        {
            public override void Awake(DLJGZLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DLJGZLogicComponent>
        {
            public override void Destroy(DLJGZLogicComponent self)
            {
                
            }
        }
    }
}
