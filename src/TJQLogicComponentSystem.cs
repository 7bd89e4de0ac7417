/*
 * Awake keeps the parent WJSSSkillEntity and binds its ExcuteAction, so each run of the skill
 * calls GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class TJQLogicComponentSystem
	{
		public static void Excute(this TJQLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<TJQLogicComponent>
		{
			public override void Awake(TJQLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TJQLogicComponent>
		{
			public override void Destroy(TJQLogicComponent self)
			{
			}
		}
	}
}
