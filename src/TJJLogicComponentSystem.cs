/*
 * Awake stores the parent skill and points its ExcuteAction here, so running it calls GenBuff on
 * that skill; Destroy is empty.
 */
namespace ET
{
 	public static class TJJLogicComponentSystem
	{
		public static void Excute(this TJJLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<TJJLogicComponent>
		{
			public override void Awake(TJJLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TJJLogicComponent>
		{
			public override void Destroy(TJJLogicComponent self)
			{
			}
		}
	}
}
