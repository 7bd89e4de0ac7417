/*
 * Handles attack requests through AttackHandleFunc and removes itself once AddCount reaches 6.
 * Each call either cancels the request or adds half of WuXing to WuXingAdd. The running total is
 * kept in AddWX for Destroy to subtract, and Refresh sets AddCount back to 1.
 */
namespace ET
{
	public static class LBWBBuffComponentSystem
	{
		public static AttackDataRequest RequestHandle(this LBWBBuffComponent self, AttackDataRequest request)
		{
            if (RandomHelper.RandomNumber(0,10) < 5)
            {
				request.isValid = false;
            }
            else
            {
				int wxAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] / 2;
				// AddWX must grow by the same amount as WuXingAdd, because Destroy takes exactly
				// AddWX back out.
				self.AddWX += wxAdd;
				WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] += wxAdd;
			}

			// Both branches count, so cancelled requests also move the buff toward removal.
			self.AddCount++;
			if (self.AddCount >= 6)
            {
				WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
			}
			return request;
		}
        
        public static void Refresh(this LBWBBuffComponent self)
        {
			self.AddCount = 1;
		}

		public class AwakeSystem : AwakeSystem<LBWBBuffComponent>
		{
			public override void Awake(LBWBBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.AttackHandleFunc = self.RequestHandle;
				self.buff.Refresh = self.Refresh;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<LBWBBuffComponent>
		{
			public override void Destroy(LBWBBuffComponent self)
			{
				WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] -= self.AddWX;
			}
		}
	}
}
