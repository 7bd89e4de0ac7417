/*
 * Heals on ChuZhaoEnd, which Awake binds on the parent BuffEntity: HPBase becomes current HP plus
 * 6% of MaxHP plus 35% of the strike's damage, then the buff is removed.
 */
namespace ET
{
	public static class JDMZBuffComponentSystem
	{
		public static void ChuZhaoEnd(this JDMZBuffComponent self, ChuZhaoInfoEntity info )
		{
			// For example, MaxHP 500 and Damage 100 give 30 + 35, so HP 200 becomes HPBase 265.
			int maxHpHeal = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHP] * 6 / 100;
			int damageHeal = info.Damage * 35 / 100;
			long hp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase] = hp + damageHeal + maxHpHeal;
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<JDMZBuffComponent>
		{
			public override void Awake(JDMZBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JDMZBuffComponent>
		{
			public override void Destroy(JDMZBuffComponent self)
			{
			}
		}
	}
}
