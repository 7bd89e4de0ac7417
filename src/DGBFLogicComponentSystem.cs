/*
 * Makes executing the parent skill write a debug log line and then generate its buff. Awake caches
 * the WJSSSkillEntity and sets its ExcuteAction to Excute, so execution works only after Awake.
 */
namespace ET
{
    [FriendClass(typeof(DGBFLogicComponent))]
    public static class DGBFLogicComponentSystem
    {
        public static void Excute(this DGBFLogicComponent self)
        {
            Log.Debug("开启buff");
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }

        public class AwakeSystem : AwakeSystem<DGBFLogicComponent>
        {
            public override void Awake(DGBFLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DGBFLogicComponent>
        {
            public override void Destroy(DGBFLogicComponent self)
            {
                
            }
        }
    }
}
