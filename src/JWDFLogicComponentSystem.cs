/*
 * Awake stores the parent WJSSSkillEntity and binds its ExcuteAction, so each run of the skill
 * calls GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class JWDFLogicComponentSystem
	{
		public static void Excute(this JWDFLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<JWDFLogicComponent>
		{
			public override void Awake(JWDFLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JWDFLogicComponent>
		{
			public override void Destroy(JWDFLogicComponent self)
			{
			}
		}
	}
}
