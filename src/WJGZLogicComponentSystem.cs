/*
 * Awake keeps the parent WJSSSkillEntity and sets its ExcuteAction, so running the skill calls
 * GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class WJGZLogicComponentSystem
	{
		public static void Excute(this WJGZLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<WJGZLogicComponent>
		{
			public override void Awake(WJGZLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<WJGZLogicComponent>
		{
			public override void Destroy(WJGZLogicComponent self)
			{
			}
		}
	}
}
