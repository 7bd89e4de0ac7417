/*
 * The damage bonus costs HP, and every stat read or written here belongs to faceCard. Awake binds
 * the bonus together with removal after the strike.
 */
namespace ET
{
	public static class QSQBuffComponentSystem
	{
		public static int AddDamageFunc(this QSQBuffComponent self)
		{
			int maxHp = (int) WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.MaxHP];
			// Below 30% HP the bonus is 0 and no HP is spent. Otherwise HPBase drops to HP minus
			// 3% of MaxHP, and every call that passes this check spends HP again.
			if (((int)WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.HP]) * 100 / maxHp < 30)
			{
				return 0;
			}
			int hpReduce = maxHp * 3 / 100;
			long hp = WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.HP];
			WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.HPBase] = hp - hpReduce;
			// The bonus is 120% of GenGu, so GenGu 25 gives 300 / 10 = 30.
			return (int)WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.GenGu] * 12 / 10;
		}

			
		public static void ChuZhaoEnd(this QSQBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
			
		public class AwakeSystem : AwakeSystem<QSQBuffComponent>
		{
			public override void Awake(QSQBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<QSQBuffComponent>
		{
			public override void Destroy(QSQBuffComponent self)
			{
			}
		}
	}
}
