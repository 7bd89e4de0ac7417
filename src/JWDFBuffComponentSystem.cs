/*
 * Awake binds GetDamageAdd and ChuZhaoEnd, so the buff adds damage and then removes itself after
 * the strike. The bonus equals GenGu only when the buff's source combo is not the left one and its
 * equip type is 4; otherwise it is 0.
 */
using System.Linq;
namespace ET
{
	public static class JWDFBuffComponentSystem
	{
		public static int AddDamageFunc(this JWDFBuffComponent self)
		{
			if (self.buff.from.combo.isLeft || self.buff.from.combo.equipConfig.EquipType != 4)
			{
				return 0;
			}
			return (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
		}

			
		public static void ChuZhaoEnd(this JWDFBuffComponent self, ChuZhaoInfoEntity info)
		{
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
		}
			
		public class AwakeSystem : AwakeSystem<JWDFBuffComponent>
		{
			public override void Awake(JWDFBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.GetDamageAdd = self.AddDamageFunc;
				self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<JWDFBuffComponent>
		{
			public override void Destroy(JWDFBuffComponent self)
			{
			}
		}
	}
}
