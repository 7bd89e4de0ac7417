/*
 * Awake stores the parent skill and sets its ExcuteAction, so running it calls GenBuff on that
 * skill; Destroy is empty.
 */
namespace ET
{
 	public static class TWFXLogicComponentSystem
	{
		public static void Excute(this TWFXLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<TWFXLogicComponent>
		{
			public override void Awake(TWFXLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TWFXLogicComponent>
		{
			public override void Destroy(TWFXLogicComponent self)
			{
			}
		}
	}
}
