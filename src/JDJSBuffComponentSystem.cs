/*
 * Awake binds GetDamageAdd and ChuZhaoEnd on the parent BuffEntity, so the bonus is read for a
 * strike and the buff is removed after it. The bonus is 65% of WuXing, rounded down, and only when
 * GetNextWeapon's weapon has isLeft set; otherwise it is 0.
 */
namespace ET
{
	public static class JDJSBuffComponentSystem
	{
		public static int AddDamageFunc(this JDJSBuffComponent self)
		{
			int damageAdd = 0;
			if (WJSSHeroCardComponentSystem.GetNextWeapon(WJSSHeroCardComponent.Instance).isLeft)
			{
				// For example, WuXing 40 gives 2600 / 100 = 26.
				damageAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 65 / 100;
			}
			return damageAdd;
		}

		
		public static void ChuZhaoEnd(this JDJSBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<JDJSBuffComponent>
		{
			public override void Awake(JDJSBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JDJSBuffComponent>
		{
			public override void Destroy(JDJSBuffComponent self)
			{
			}
		}
	}
}
