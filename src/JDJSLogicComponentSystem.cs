/*
 * Awake stores the parent skill and sets its ExcuteAction. Running the skill writes a debug line,
 * then calls GenBuff on that skill; Destroy is empty.
 */
namespace ET
{
 	public static class JDJSLogicComponentSystem
	{
		public static void Excute(this JDJSLogicComponent self)
		{
 			Log.Debug("jdjs excute");
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<JDJSLogicComponent>
		{
			public override void Awake(JDJSLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JDJSLogicComponent>
		{
			public override void Destroy(JDJSLogicComponent self)
			{
			}
		}
	}
}
