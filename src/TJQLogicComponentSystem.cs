namespace ET
{
 	public static class TJQLogicComponentSystem
	{
		public static void Excute(this TJQLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<TJQLogicComponent>
		{
			public override void Awake(TJQLogicComponent self)
			{
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TJQLogicComponent>
		{
			public override void Destroy(TJQLogicComponent self)
			{
			}
		}
	}
}
