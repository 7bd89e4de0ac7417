/*
 * Awake binds the parent skill's ExcuteAction. Running the skill writes a debug line, then creates
 * the skill's buff only when GetNextWeapon's weapon is not the left one; otherwise nothing more
 * happens.
 */
namespace ET
{
 	public static class JDMZLogicComponentSystem
	{
		public static void Excute(this JDMZLogicComponent self)
		{
 			Log.Debug("JDMZ 开启buff");
			if (!WJSSHeroCardComponentSystem.GetNextWeapon(WJSSHeroCardComponent.Instance).isLeft)
			{
				WJSSSkillEntitySystem.GenBuff(self.skill);
			}
		}
 		
		public class AwakeSystem : AwakeSystem<JDMZLogicComponent>
		{
			public override void Awake(JDMZLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JDMZLogicComponent>
		{
			public override void Destroy(JDMZLogicComponent self)
			{
			}
		}
	}
}
