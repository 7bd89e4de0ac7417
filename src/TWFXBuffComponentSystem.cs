/*
 * Supplies a damage percent through GetDamagePct and removes itself after the strike. The percent
 * starts at 100. Each NeiGongDict entry then adds 15 if its skill config name contains 上, 10 if it
 * contains 中, and 7 otherwise.
 */
using System;
using System.Linq;
namespace ET
{
	public static class TWFXBuffComponentSystem
	{
		public static int AddDamagePctFunc(this TWFXBuffComponent self)
		{
			int addVal = 0;
			foreach (var kv in WJSSHeroCardComponent.Instance.NeiGongDict)
			{
				WJSSSkillConfig sc = WJSSSkillConfigCategory.Instance.Get(kv.Value.ConfigId);
				// 上 is checked first, so a name containing both counts 15. Two 上 entries and one
				// plain entry give 100 + 30 + 7 = 137, and an empty dictionary gives 100.
				if (sc.SkillName.Contains("上"))
				{
					addVal += 15;
				}
				else if (sc.SkillName.Contains("中"))
				{
					addVal += 10;
				}
				else
				{
					addVal += 7;
				}
			}
			return 100 + addVal;
		}
		

		public static void ChuZhaoEnd(this TWFXBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
		
		public class AwakeSystem : AwakeSystem<TWFXBuffComponent>
		{
			public override void Awake(TWFXBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamagePct = self.AddDamagePctFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TWFXBuffComponent>
		{
			public override void Destroy(TWFXBuffComponent self)
			{
			}
		}
	}
}
