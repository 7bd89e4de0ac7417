/*
 * Keeps a KuangBaoZhi counter inside the saved map progress. Awake holds a reference to
 * GameRecord.MapProgress, so AddKBZ and CheckKuangBao change the record directly. CheckKuangBao
 * fires only on game degree 3 once the counter reaches MaxKBZ, and consumes one MaxKBZ each time
 * it fires.
 */
using FairyGUI;

namespace ET
{
	[FriendOf(typeof(WJSSKuangBaoComponent))]
	public static class WJSSKuangBaoComponentSystem
	{
		public class AwakeSystem : AwakeSystem<WJSSKuangBaoComponent>
		{
			public override void Awake(WJSSKuangBaoComponent self)
			{
				WJSSKuangBaoComponent.Instance = self;
				self.progress = GameRecordComponent.Instance.GameRecord.MapProgress;
			}
		}
		
		public class DestroySystem : DestroyBeforeSystem<WJSSKuangBaoComponent>
		{
			public override void Destroy(WJSSKuangBaoComponent self)
			{
				
			}
		}

		public static bool CheckKuangBao(this WJSSKuangBaoComponent self)
		{
			if (GameRecordComponent.Instance.GameRecord.GameDegree != 3)
			{
				return false;
			}
			if (self.progress.KuangBaoZhi < GlobalGameComponent.Instance.commonConfig.MaxKBZ)
			{
				return false;
			}

			// Example with MaxKBZ 10 and a counter of 23: the first call returns true and leaves
			// 13, the second leaves 3, and the third returns false.
			self.progress.KuangBaoZhi -= GlobalGameComponent.Instance.commonConfig.MaxKBZ;
			return true;
		}
		
		public static void AddKBZ(this WJSSKuangBaoComponent self, int add = 1)
		{
			// add is unbounded and may be negative. The default adds one.
			self.progress.KuangBaoZhi += add;
		}
	}
}
