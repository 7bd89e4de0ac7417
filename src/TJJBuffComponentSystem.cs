/*
 * Awake binds the damage bonus and removal after the strike. When GetNextWeapon's equip type is 2,
 * the bonus is the larger of WuXing and GenGu; otherwise it is 0.
 */
namespace ET
{
	public static class TJJBuffComponentSystem
	{
		public static int AddDamageFunc(this TJJBuffComponent self)
		{
			if (WJSSHeroCardComponentSystem.GetNextWeapon(WJSSHeroCardComponent.Instance).equipConfig.EquipType == 2)
			{
				// The test is strictly greater-than, so a tie returns GenGu, which is the same
				// value. For example, WuXing 30 and GenGu 20 give 30.
				if (WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] > WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu])
				{
					return (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
				}
				return (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
			}

			return 0;
		}
		
		public static void ChuZhaoEnd(this TJJBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<TJJBuffComponent>
		{
			public override void Awake(TJJBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TJJBuffComponent>
		{
			public override void Destroy(TJJBuffComponent self)
			{
			}
		}
	}
}
