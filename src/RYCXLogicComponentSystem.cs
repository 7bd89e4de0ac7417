namespace ET
{
 	public static class RYCXLogicComponentSystem
	{
		public static void Excute(this RYCXLogicComponent self)
		{
			WJSSSkillEntitySystem.GenBuff(self.skill);
		}
 		
		public class AwakeSystem : AwakeSystem<RYCXLogicComponent>
		{
			public override void Awake(RYCXLogicComponent self)
			{
			}
		}

		public class DestroySystem : DestroyBeforeSystem<RYCXLogicComponent>
		{
			public override void Destroy(RYCXLogicComponent self)
			{
			}
		}
	}
}
