/*
 * Running the parent skill, bound through ExcuteAction in Awake, reads GenGuBase and writes back
 * that value plus 30; no buff is made. Every run adds another 30.
 */
namespace ET
{
 	public static class HMGLogicComponentSystem
	{
		public static void Excute(this HMGLogicComponent self)
		{
			long genguBase = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuBase];
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuBase] = genguBase + 30;
		}
 		
		public class AwakeSystem : AwakeSystem<HMGLogicComponent>
		{
			public override void Awake(HMGLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<HMGLogicComponent>
		{
			public override void Destroy(HMGLogicComponent self)
			{
			}
		}
	}
}
