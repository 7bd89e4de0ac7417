namespace ET
{
	public static class LYZBuffComponentSystem
	{
		/// <summary>
		/// Adds the damage of earlier strikes in ChuZhaoList, and nothing while the list is empty.
		/// </summary>
		public static int AddDamageFunc(this LYZBuffComponent self)
		{
			int count = WJSSBattleInfoComponent.Instance.ChuZhaoList.Count;
			if (count == 0)
			{
				return 0;
			}
			int addDamage = 0;
			for (int i = 1; i <= 2; i++)
			{
				// count drops by 1 each time, so the entries read are the last two.
				count--;
				// With a single strike only the last one is counted.
				if (count < 0)
				{
					break;
				}
				addDamage += WJSSBattleInfoComponent.Instance.ChuZhaoList[count].Damage;
			}

			return addDamage;
		}
		
		public static void ChuZhaoEnd(this LYZBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<LYZBuffComponent>
		{
			public override void Awake(LYZBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<LYZBuffComponent>
		{
			public override void Destroy(LYZBuffComponent self)
			{
			}
		}
	}
}
