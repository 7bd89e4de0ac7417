/*
 * Awake binds the damage bonus and removal after the strike. The bonus is 75% of GenGu, rounded
 * down, only when GetNextWeapon's equip type is 2. For example, GenGu 30 gives 2250 / 100 = 22;
 * other types give 0.
 */
namespace ET
{
	public static class PXJFBuffComponentSystem
	{
		public static int AddDamageFunc(this PXJFBuffComponent self)
		{
			int damageAdd = 0;

			if (WJSSHeroCardComponentSystem.GetNextWeapon(WJSSHeroCardComponent.Instance).equipConfig.EquipType == 2)
			{
				damageAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 75 / 100;
			}

			return damageAdd;
		}


		public static void ChuZhaoEnd(this PXJFBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<PXJFBuffComponent>
		{
			public override void Awake(PXJFBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<PXJFBuffComponent>
		{
			public override void Destroy(PXJFBuffComponent self)
			{
			}
		}
	}
}
