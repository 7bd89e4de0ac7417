/*
 * Makes executing a skill generate its buff. Awake stores the parent WJSSSkillEntity and points
 * its ExcuteAction at Excute, which hands the skill to WJSSSkillEntitySystem.GenBuff.
 */
namespace ET
{
    [FriendClass(typeof(BMSGLogicComponent))]
    public static class BMSGLogicComponentSystem
    {
        public static void Excute(this BMSGLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }

        public class AwakeSystem : AwakeSystem<BMSGLogicComponent>
        {
            public override void Awake(BMSGLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<BMSGLogicComponent>
        {
            public override void Destroy(BMSGLogicComponent self)
            {
                
            }
        }
    }
}
