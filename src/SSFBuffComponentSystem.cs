/*
 * Each attack request handed to AttackHandleFunc, which Awake binds, gets 40 added to its
 * DamagePct temporary modifier before it is returned. Nothing in this class removes the buff.
 */
namespace ET
{
	public static class SSFBuffComponentSystem
	{
		public static AttackDataRequest RequestHandle(this SSFBuffComponent self, AttackDataRequest request)
		{
			request.TargetDamageTempModifyDict[NumericType.DamagePct] += 40;
			return request;
		}
		
		public class AwakeSystem : AwakeSystem<SSFBuffComponent>
		{
			public override void Awake(SSFBuffComponent self)
			{
				self.buff = self.GetParent<BuffEntity>();
				self.buff.AttackHandleFunc = self.RequestHandle;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<SSFBuffComponent>
		{
			public override void Destroy(SSFBuffComponent self)
			{
			}
		}
	}
}
