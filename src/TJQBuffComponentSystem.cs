/*
 * Heals on turn over, which Awake binds: HPBase becomes HP plus twice WuXing, then the buff is
 * removed. For example, WuXing 15 adds 30.
 */
namespace ET
{
	public static class TJQBuffComponentSystem
	{
		public static void TurnOver(this TJQBuffComponent self)
		{
			int addhp = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 2;
			long hp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase] = hp + addhp;
			// The delegate is cleared before removal, so a later turn over no longer calls this
			// heal on the same buff.
			self.buff.TurnOverAction = null;
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<TJQBuffComponent>
		{
			public override void Awake(TJQBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.TurnOverAction = self.TurnOver;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TJQBuffComponent>
		{
			public override void Destroy(TJQBuffComponent self)
			{
			}
		}
	}
}
