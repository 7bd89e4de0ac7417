/*
 * Awake keeps the parent WJSSSkillEntity and sets its ExcuteAction, so running the skill calls
 * GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class LYZLogicComponentSystem
	{
		public static void Excute(this LYZLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<LYZLogicComponent>
		{
			public override void Awake(LYZLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<LYZLogicComponent>
		{
			public override void Destroy(LYZLogicComponent self)
			{
			}
		}
	}
}
