/*
 * Starts the anti-addiction kit with the component's time-limit, payment-limit and switch-account
 * settings and reacts to its callbacks. Code 500 lets the player into the game through EnterGame;
 * codes 1000, 1030, 1095 and 9002, and any other code, do nothing here. Initialization failures
 * are only logged.
 */
using Plugins.AntiAddictionUIKit;

namespace ET
{
    public static class FCMComponentSystem
    {
        public class AwakeSystem : AwakeSystem<FCMComponent>
        {
            public override void Awake(FCMComponent self)
            {
                FCMComponent.Instance = self;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<FCMComponent>
        {
            public override void Destroy(FCMComponent self)
            {

            }
        }

        public static void InitFCM(this FCMComponent self, string ClientId)
        {
            // The three flags are read from the component's fields, so they must be set before
            // InitFCM is called.
            AntiAddictionUIKit.Init(ClientId, self.useTimeLimit, self.usePaymentLimit, self.showSwitchAccount,
                (AntiAddictionCallbackData antiAddictionCallbackData) =>
                {
                    int code = antiAddictionCallbackData.code;
                    string extras = antiAddictionCallbackData.extras;
                    switch (code)
                    {
                        case 500:
                            AntiAddictionUIKit.EnterGame();
                            break;
                        case 1000:
                            break;
                        case 1030:
                            break;
                        case 1095:
                            break;
                        case 9002:
                            break;
                    }
                },
                (string exception) =>
                {
                    Log.Debug("初始化异常:" + exception);
                });
        }
    }
}
