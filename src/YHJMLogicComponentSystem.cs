/*
 * Awake stores the parent skill and binds its ExcuteAction, so each run of the skill calls GenBuff
 * to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class YHJMLogicComponentSystem
	{
		public static void Excute(this YHJMLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<YHJMLogicComponent>
		{
			public override void Awake(YHJMLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<YHJMLogicComponent>
		{
			public override void Destroy(YHJMLogicComponent self)
			{
			}
		}
	}
}
