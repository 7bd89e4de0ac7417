/*
 * After a strike, heals the hero card if it is below 30% HP, then removes the buff in either case.
 * Awake binds ChuZhaoEnd on the parent BuffEntity.
 */
namespace ET
{
	public static class YHJMBuffComponentSystem
	{
		public static void ChuZhaoEnd(this YHJMBuffComponent self, ChuZhaoInfoEntity info)
		{
			long hp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
			long maxHp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHP];
			if (hp * 100 / maxHp < 30)
			{
				long wx = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
				// HPBase becomes HP plus 120% of WuXing plus the strike's damage. For example, HP
				// 20 of 100, WuXing 30 and Damage 20 give 20 + 60 = 80.
				WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase] = hp + (wx + info.Damage) * 12 / 10;
			}
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<YHJMBuffComponent>
		{
			public override void Awake(YHJMBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<YHJMBuffComponent>
		{
			public override void Destroy(YHJMBuffComponent self)
			{
			}
		}
	}
}
