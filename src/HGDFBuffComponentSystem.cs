/*
 * Makes a buff that acts on the first attack request it handles: it cancels the request, sets
 * HPBase to current HP plus three halves of WuXing, then removes itself. Awake binds RequestHandle
 * to the parent BuffEntity's AttackHandleFunc.
 */
using System;
using Random = UnityEngine.Random;
namespace ET
{
	public static class HGDFBuffComponentSystem
	{
		public static AttackDataRequest RequestHandle(this HGDFBuffComponent self, AttackDataRequest request)
		{
			request.isValid = false;
			// The multiply comes before the integer divide, so WuXing 7 gives 21 / 2 = 10.
			int wxAdd = (int) WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing] * 3 / 2;
			long hp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
			WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase] = hp + wxAdd;
			WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance, self.buff);
			return request;
		}
		public class AwakeSystem : AwakeSystem<HGDFBuffComponent>
		{
			public override void Awake(HGDFBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.AttackHandleFunc = self.RequestHandle;
			}
		}
		public class DestroySystem : DestroyBeforeSystem<HGDFBuffComponent>
		{
			public override void Destroy(HGDFBuffComponent self)
			{
			}
		}
	}
}
