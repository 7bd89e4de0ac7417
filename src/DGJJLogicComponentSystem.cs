/*
 * Makes executing the parent WJSSSkillEntity generate its buff. Awake caches the skill and assigns
 * Excute as its ExcuteAction, and the destroy hook does nothing.
 */
namespace ET
{
    [FriendClass(typeof(DGJJLogicComponent))]
    public static class DGJJLogicComponentSystem
    {
        public static void Excute(this DGJJLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }

        public class AwakeSystem : AwakeSystem<DGJJLogicComponent>
        {
            public override void Awake(DGJJLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DGJJLogicComponent>
        {
            public override void Destroy(DGJJLogicComponent self)
            {
                
            }
        }
    }
}
