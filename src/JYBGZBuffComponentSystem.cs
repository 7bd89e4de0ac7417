/*
 * Awake binds GetDamageAdd and ChuZhaoEnd on the parent BuffEntity, so the buff is removed after
 * the strike. The bonus reads faceCard stats, not CardEntity.
 */
namespace ET
{
	public static class JYBGZBuffComponentSystem	
	{
		public static int AddDamageFunc(this JYBGZBuffComponent self)
		{
			int maxHp = (int)WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.MaxHP];
			// The bonus is GenGu only above 35% HP, and the percent is an integer: HP 36 of 100
			// passes, while 71 of 200 gives 35 and returns 0.
			if (((int)WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.HP]) * 100 / maxHp > 35)
			{
				return (int)WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.GenGu];
			}

			return 0;
		}

		public static void ChuZhaoEnd(this JYBGZBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<JYBGZBuffComponent>
		{
			public override void Awake(JYBGZBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JYBGZBuffComponent>
		{
			public override void Destroy(JYBGZBuffComponent self)
			{
			}
		}
	}
}
