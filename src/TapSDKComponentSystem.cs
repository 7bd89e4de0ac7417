using Game;
using TapTap.Common;

namespace ET
{
    public static class TapSDKComponentSystem
    {
        public class AwakeSystem : AwakeSystem<TapSDKComponent>
        {
            public override void Awake(TapSDKComponent self)
            {
                TapSDKComponent.Instance = self;
                self.NoADPermission = CSJADManager.Instance.CSJConfigData.NoADPermission;
            }
        }

        /// <summary>Signs in with TapTap (the login button).</summary>
        public static async ETTask Login(this TapSDKComponent self)
        {
            var user = await TapLogin.Login();
            self.SetUser(user);
            self.AfterLogin();
        }

        /// <summary>Takes the login kept from an earlier start, if there is one; the steps after login run once the start is done.</summary>
        public static async ETTask CheckHasTapLoginCache(this TapSDKComponent self)
        {
            var user = await TapLogin.GetCurrentUser();
            if (user != null)
            {
                self.SetUser(user);
            }
        }

        private static void SetUser(this TapSDKComponent self, LeanCloud.Storage.LCUser user)
        {
            self.currentUser = user;
            var mainPanel = FUI_MainPanelComponent.Instance.mainPanel;
            mainPanel.m_MainProcessCtrl.selectedIndex = 2;
            if (GlobalGMComponent.isGMState)
            {
                mainPanel.m_GMStateCtrl.selectedIndex = 1;
            }
        }

        /// <summary>The steps after login: the cloud counters, blacklist check, anti-addiction, cloud send loop, rank loop.</summary>
        public static void AfterLogin(this TapSDKComponent self)
        {
            self.LoginSuccess = true;
            WJSSGameComponent.Instance.InitNumLC().Coroutine();
            GameRecordComponent.Instance.CheckAccountInBlackList().Coroutine();
            FCMComponent.Instance.InitFCM(GetUserId(self));
            GameRecordComponent.Instance.StartSendLoop();
            GlobalRankComponent.Instance.StartRankLoop();
        }

        public static string GetUserId(TapSDKComponent self)
        {
            return self.currentUser?.ObjectId;
        }

        /// <summary>True when the cloud store is not to be used: in the editor, or without a TapTap login.</summary>
        public static bool SkipCloudStore(TapSDKComponent self)
        {
            return TestComponent.Instance.IsPCEditorMode || !self.LoginSuccess;
        }
    }
}
