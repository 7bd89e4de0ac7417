/*
 * Awake keeps the parent WJSSSkillEntity and sets its ExcuteAction, so running the skill calls
 * GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class SSFLogicComponentSystem
	{
		public static void Excute(this SSFLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<SSFLogicComponent>
		{
			public override void Awake(SSFLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<SSFLogicComponent>
		{
			public override void Destroy(SSFLogicComponent self)
			{
			}
		}
	}
}
