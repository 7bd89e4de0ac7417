/*
 * Awake binds the parent skill's ExcuteAction. Running the skill writes a debug line and then
 * calls GenBuff on that skill to create its buff; Destroy is empty.
 */
namespace ET
{
 	public static class XLSBZLogicComponentSystem
	{
		public static void Excute(this XLSBZLogicComponent self)
		{
 			Log.Debug("开启buff");
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<XLSBZLogicComponent>
		{
			public override void Awake(XLSBZLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<XLSBZLogicComponent>
		{
			public override void Destroy(XLSBZLogicComponent self)
			{
			}
		}
	}
}
