/*
 * The damage bonus grows with each strike. GetDamageAdd and CastGetDamageAdd both return AddCount
 * times 3% of GenGu, and the cast version ignores its equip argument. ChuZhaoEnd raises AddCount
 * and removes the buff once it passes 18.
 */
namespace ET
{
	public static class XLSBZBuffComponentSystem
	{
		public static int AddDamageFunc(this XLSBZBuffComponent self)
		{
			// The multiplies run before the divide, so AddCount 2 and GenGu 50 give 300 / 100 = 3.
			return self.AddCount * (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 3 / 100;
		}
		
		public static int CastAddDamageFunc(this XLSBZBuffComponent self, WJSSEquipConfig equip)
		{
			return self.AddCount * (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 3 / 100;
		}

		public static void ChuZhaoEnd(this XLSBZBuffComponent self, ChuZhaoInfoEntity info)
		{
			self.AddCount++;
			Log.Debug("下一掌:" + self.AddCount.ToString());
			// Removal follows the increment that takes AddCount to 19, so the strike at count 18
			// still gets its bonus.
			if (self.AddCount > 18)
			{
				Log.Debug("移除降龙十八掌");
				WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
			}
		}
		
		public class AwakeSystem : AwakeSystem<XLSBZBuffComponent>
		{
			public override void Awake(XLSBZBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.CastGetDamageAdd = self.CastAddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<XLSBZBuffComponent>
		{
			public override void Destroy(XLSBZBuffComponent self)
			{
			}
		}
	}
}
