/*
 * Awake stores the parent skill and binds its ExcuteAction, so each run of the skill calls GenBuff
 * on it to create its buff; Destroy is empty.
 */
namespace ET
{
 	public static class LBWBLogicComponentSystem
	{
		public static void Excute(this LBWBLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<LBWBLogicComponent>
		{
			public override void Awake(LBWBLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<LBWBLogicComponent>
		{
			public override void Destroy(LBWBLogicComponent self)
			{
			}
		}
	}
}
