/*
 * Stacks layers from strikes and turns each full 12 layers into a damage bonus. Awake binds the
 * bonus and removal after the strike, and Destroy resets both counters to 0.
 */
namespace ET
{
	public static class WJGZBuffComponentSystem
	{
		public static int AddDamageFunc(this WJGZBuffComponent self)
		{
			for (int i = self.LastAddIndex; i < WJSSBattleInfoComponent.Instance.ChuZhaoList.Count; i++)
			{
				// Each new strike whose equip type is 2 adds 3 layers, so four such strikes reach
				// 12.
				if (WJSSBattleInfoComponent.Instance.ChuZhaoList[i].combo.equipConfig.EquipType == 2)
				{
					self.layer += 3;
				}
			}

			// Stored as Count, so the next call scans only the strikes added since.
			self.LastAddIndex = WJSSBattleInfoComponent.Instance.ChuZhaoList.Count;

			// For example, 15 layers give add 1, keep 3 layers, and return WuXing plus GenGu once;
			// 27 layers give add 2 and double that. Below 12 layers the layers are kept and 0 is
			// returned.
			int add = self.layer / 12;
			if (add < 1)
			{
				return 0;
			}
			self.layer %= 12;

			int wxVal = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
			int ggVal = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
			return (wxVal + ggVal) * add;
		}

		public static void ChuZhaoEnd(this WJGZBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<WJGZBuffComponent>
		{
			public override void Awake(WJGZBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<WJGZBuffComponent>
		{
			public override void Destroy(WJGZBuffComponent self)
			{
				self.LastAddIndex = 0;
				self.layer = 0;
			}
		}
	}
}
