/*
 * Wraps a reward-ad and banner-ad manager for the game's entity system. Awake stores the component
 * in a static Instance, which the other methods and outside callers read. ShowRewardAd grants the
 * reward in one of three ways: directly in PC editor or GM mode, directly with no ad when the
 * TapSDK component reports no ad permission, or from the manager's success callback after a real
 * ad. Banner calls are skipped in editor and GM mode, and the no-permission flag can be written
 * back to the manager's config file.
 */
using System;
using System.IO;
using Game;
using UnityEngine;

namespace ET
{
    public static class CSJADComponentSystem
    {
        public class AwakeSystem : AwakeSystem<CSJADComponent>
        {
            public override void Awake(CSJADComponent self)
            {
                CSJADComponent.Instance = self;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<CSJADComponent>
        {
            public override void Destroy(CSJADComponent self)
            {
            }
        }

        public static bool SkipADRandomResult(this CSJADComponent self)
        {
            // The result is false whatever number is drawn.
            var r = RandomHelper.RandomNumber(1, 100);
            return false;
        }

        public static void ShowRewardAd(this CSJADComponent self, Action SuccessAction, Action FailAction = null, bool FailUseSucces = false)
        {
            var numCom = Game.Scene.GetComponent<NumericComponent>();

            // In editor or GM mode no ad is shown: the daily count drops, the record is saved,
            // both success callbacks run (ADSuccessAction first) and ten of material 5013 go into
            // the bag.
            if (TestComponent.Instance.IsPCEditorMode || GlobalGMComponent.isGMState)
            {
                GameRecordComponent.Instance.GlobalRecord.TodayLeftADCount--;
                GameRecordComponent.Instance.SaveGlobalRecord();
                self.ADSuccessAction?.Invoke();
                SuccessAction?.Invoke();
                //五行石
                WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5013, 10);
                
                // The numeric count is read, lowered by one and clamped at zero, then written to
                // its base value, so 3 becomes 2 and 0 stays 0.
                var l = numCom.GetAsInt(NumericType.TodayLeftADCount);
                l--;
                if (l < 0) l = 0;
                numCom.Set(NumericType.TodayLeftADCountBase, l);
            }
            else
            {
                // Without ad permission the reward is granted at once, but neither daily counter
                // is lowered and nothing is saved.
                if (TapSDKComponent.Instance.NoADPermission)
                {
                    self.ADSuccessAction?.Invoke();
                    SuccessAction?.Invoke();
                    //五行石
                    WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5013, 10);
                    return;
                }
                // Here the reward steps run only when the manager calls back success; the TapSDK
                // user id, FailUseSucces and FailAction are passed to the manager unchanged.
                CSJADManager.Instance.ShowRewardAd(() =>
                {
                    GameRecordComponent.Instance.GlobalRecord.TodayLeftADCount--;
                    GameRecordComponent.Instance.SaveGlobalRecord();
                    self.ADSuccessAction?.Invoke();
                    SuccessAction?.Invoke();
                    //五行石
                    WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5013, 10);
                    
                    var l = numCom.GetAsInt(NumericType.TodayLeftADCount);
                    l--;
                    if (l < 0) l = 0;
                    numCom.Set(NumericType.TodayLeftADCountBase, l);
                }, TapSDKComponentSystem.GetUserId(TapSDKComponent.Instance), FailUseSucces, FailAction);
            }
        }

        public static void ForceShowRewardAd(this CSJADComponent self, Action SuccessAction, Action FailAction = null, bool FailUseSucces = false, bool SkipAdLimit = false)
        {
            // Only the caller's callback runs on success: no counters, record save, material or
            // ADSuccessAction, and a fixed user id is sent instead of the TapSDK one.
            CSJADManager.Instance.ShowRewardAd(() =>
            {
                SuccessAction?.Invoke();
            }, "user001", FailUseSucces, FailAction);
        }

        public static void ShowBannerAd(this CSJADComponent self)
        {
            if (!TestComponent.Instance.IsPCEditorMode && !GlobalGMComponent.isGMState)
            {
                CSJADManager.Instance.ShowBannerAd();
            }
        }

        /// <summary>Shows the banner ad, then runs the callback.</summary>
        public static void ShowBanner(this CSJADComponent self, Action callback)
        {
            // The callback runs at once even in editor or GM mode, where ShowBannerAd shows
            // nothing.
            self.ShowBannerAd();
            callback?.Invoke();
        }

        public static void CloseBannerAd(this CSJADComponent self)
        {
            if (!TestComponent.Instance.IsPCEditorMode && !GlobalGMComponent.isGMState)
            {
                CSJADManager.Instance.CloseBannerAd();
            }
        }

        public static void ActiveLocalNoADPermissionState(this CSJADComponent self, bool state)
        {
            // The whole config object is serialized and overwrites the file at CSJConfigPath, so
            // the flag persists along with the rest of the config.
            CSJADManager.Instance.CSJConfigData.NoADPermission = state;
            var json = JsonHelper.ToJson(CSJADManager.Instance.CSJConfigData);
            File.WriteAllText(CSJADManager.Instance.CSJConfigPath, json);
        }

    }
}
