/*
 * Awake stores the parent WJSSSkillEntity and sets its ExcuteAction, so running the skill calls
 * GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class KHBDLogicComponentSystem
	{
		public static void Excute(this KHBDLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<KHBDLogicComponent>
		{
			public override void Awake(KHBDLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<KHBDLogicComponent>
		{
			public override void Destroy(KHBDLogicComponent self)
			{
			}
		}
	}
}
