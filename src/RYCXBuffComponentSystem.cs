/*
 * On Awake, the buff raises WuXingAdd and GenGuAdd by 40% of the current WuXing and GenGu and
 * records both amounts in addwx and addgg. Destroy subtracts exactly those amounts. TurnOverAction
 * removes the buff.
 */
namespace ET
{
	public static class RYCXBuffComponentSystem
	{
		public static void AddWXGG(this RYCXBuffComponent self)
		{
			long wxAddValue = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd];
			long ggAddValue = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd];
			// Both amounts come from WuXing and GenGu as they stand, with earlier adds included.
			// For example, WuXing 25 gives 100 / 10 = 10.
			self.addwx = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 4 / 10;
			self.addgg = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 4 / 10;
			
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] = wxAddValue + self.addwx;
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd] = ggAddValue + self.addgg;
		}
		
		public static void TurnOver(this RYCXBuffComponent self)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);	
		}
		
		public class AwakeSystem : AwakeSystem<RYCXBuffComponent>
		{
			public override void Awake(RYCXBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.TurnOverAction = self.TurnOver;
				// The boost is applied at Awake itself, not when an event fires, so the stats rise
				// as soon as the buff is created.
				self.AddWXGG();
			}
		}

		public class DestroySystem : DestroyBeforeSystem<RYCXBuffComponent>
		{
			public override void Destroy(RYCXBuffComponent self)
			{
				WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] -= self.addwx;
				WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd] -= self.addgg;
			}
		}
	}
}
