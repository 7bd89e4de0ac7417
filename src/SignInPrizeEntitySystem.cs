/*
 * Binds one sign-in prize row of the UI, with a normal claim button and an ad claim button. Awake
 * caches the row's config and both buttons' GetStateCtrl controllers before Init runs. Each claim
 * records the config id in its own saved list, grants the prize through GetPrize and locks its
 * button on controller page 2.
 */
using Game;

namespace ET
{
        public static partial class SignInPrizeEntitySystem
	{
		public class AwakeSystem : AwakeSystem<SignInPrizeEntity, FairyGUI.GObject, int>
		{
			public override void Awake(SignInPrizeEntity self, FairyGUI.GObject com,int configId)
			{
				self.com = com.asCom;
				self.config = SignInPrizeConfigCategory.Instance.Get(configId);
				self.normalBtn = self.com.GetChild("NormalBtn").asButton;
				self.ADBtn = self.com.GetChild("ADBtn").asButton;
				self.normalCtrl = self.normalBtn.GetController("GetStateCtrl");
				self.ADCtrl = self.ADBtn.GetController("GetStateCtrl");
				self.Init();
			}
		}

		public static void Normal_Get(this SignInPrizeEntity self)
		{
			GameRecordComponent.Instance.GlobalRecord.SignInPrizeId.Add(self.config.Id);
			GameRecordComponent.Instance.SaveGlobalRecord();
			self.GetPrize();
			self.normalBtn.touchable = false;
			self.normalCtrl.selectedIndex = 2;
                }
		public static void AD_Get(this SignInPrizeEntity self)
		{
				CSJADComponent.Instance.ShowRewardAd(() =>
				{
					GameRecordComponent.Instance.GlobalRecord.ADSignInPrizeId.Add(self.config.Id);
					GameRecordComponent.Instance.SaveGlobalRecord();
					self.GetPrize();
					self.ADBtn.touchable = false;
					self.ADCtrl.selectedIndex = 2;
					// When the normal prize is still unclaimed (page 0), the ad claim also makes
					// the normal claim, so one ad can grant the prize twice.
					if(self.normalCtrl.selectedIndex == 0)
					{
						Normal_Get(self);
					}
				});

                }
		/// <summary>
		/// The prize shown on the buttons goes into the bag, and the bag is saved with the claim.
		/// </summary>
		private static void GetPrize(this SignInPrizeEntity self)
		{
			for (int i = 0; i < self.config.MatIdArr.Length; i++)
			{
				// Ids and counts are paired by index, so MatCountArr must be at least as long as
				// MatIdArr.
				WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, self.config.MatIdArr[i], self.config.MatCountArr[i]);
			}
			WJSSMainWaveComponentSystem.RefreshMatCount(WJSSMainWaveComponent.Instance);
			GameRecordComponent.Instance.SaveGameRecord();
		}
		public static string ToMatDesc(this SignInPrizeEntity self,int[] IdArr,int[] CountArr)
		{
			if (self.config.MatIdArr == null) return string.Empty;
			System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
			for (int i = 0; i < IdArr.Length; i++)
			{
				// Each entry is name, x and count with no space, e.g. 3 of a material named Stone
				// gives Stonex3, and entries are joined by two spaces.
				parts.Add(WJSSMatConfigCategory.Instance.Get(IdArr[i]).MatName + "x" + CountArr[i]);
			}

			return string.Join("  ", parts);
}
}
}
