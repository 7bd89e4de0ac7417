/*
 * Awake stores the parent skill and binds its ExcuteAction, so each run of the skill calls GenBuff
 * to create its buff; Destroy is empty.
 */
namespace ET
{
 	public static class RYCXLogicComponentSystem
	{
		public static void Excute(this RYCXLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<RYCXLogicComponent>
		{
			public override void Awake(RYCXLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<RYCXLogicComponent>
		{
			public override void Destroy(RYCXLogicComponent self)
			{
			}
		}
	}
}
