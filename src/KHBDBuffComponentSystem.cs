/*
 * Awake binds the damage bonus and removal after the strike. The bonus is 0 unless the source
 * combo's equip type is 3. Then it is WuXing plus that equip config's Damage, so WuXing 20 and
 * Damage 15 give 35.
 */
using System.Linq;
namespace ET
{
	public static class KHBDBuffComponentSystem
	{
		public static int AddDamageFunc(this KHBDBuffComponent self)
		{
			if (self.buff.from.combo.equipConfig.EquipType != 3)
			{
				return 0;
			}
			return (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] + self.buff.from.combo.equipConfig.Damage;
		}
		
		public static void ChuZhaoEnd(this KHBDBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<KHBDBuffComponent>
		{
			public override void Awake(KHBDBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<KHBDBuffComponent>
		{
			public override void Destroy(KHBDBuffComponent self)
			{
			}
		}
	}
}
