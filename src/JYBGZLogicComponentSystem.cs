/*
 * Awake keeps the parent skill and sets its ExcuteAction, so running the skill calls GenBuff on
 * that skill and creates its buff; Destroy is empty.
 */
namespace ET
{
 	public static class JYBGZLogicComponentSystem
	{
		public static void Excute(this JYBGZLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<JYBGZLogicComponent>
		{
			public override void Awake(JYBGZLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JYBGZLogicComponent>
		{
			public override void Destroy(JYBGZLogicComponent self)
			{
			}
		}
	}
}
