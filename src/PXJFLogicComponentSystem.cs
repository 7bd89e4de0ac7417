/*
 * Awake stores the parent skill and points its ExcuteAction here, so running it calls GenBuff on
 * that skill; Destroy is empty.
 */
namespace ET
{
 	public static class PXJFLogicComponentSystem
	{
		public static void Excute(this PXJFLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<PXJFLogicComponent>
		{
			public override void Awake(PXJFLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<PXJFLogicComponent>
		{
			public override void Destroy(PXJFLogicComponent self)
			{
			}
		}
	}
}
