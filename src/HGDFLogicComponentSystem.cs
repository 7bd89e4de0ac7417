/*
 * Awake stores the parent WJSSSkillEntity and points its ExcuteAction here. Running the skill then
 * calls GenBuff on that skill to create its buff; Destroy does nothing.
 */
namespace ET
{
 	public static class HGDFLogicComponentSystem
	{
		public static void Excute(this HGDFLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<HGDFLogicComponent>
		{
			public override void Awake(HGDFLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<HGDFLogicComponent>
		{
			public override void Destroy(HGDFLogicComponent self)
			{
			}
		}
	}
}
