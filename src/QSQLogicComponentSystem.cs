/*
 * Awake keeps the parent WJSSSkillEntity and sets its ExcuteAction, so running the skill calls
 * GenBuff to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class QSQLogicComponentSystem
	{
		public static void Excute(this QSQLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<QSQLogicComponent>
		{
			public override void Awake(QSQLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<QSQLogicComponent>
		{
			public override void Destroy(QSQLogicComponent self)
			{
			}
		}
	}
}
