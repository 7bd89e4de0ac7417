// Stand-in for the TapTap anti-addiction kit (no TapTap service here): Init reports code 500, the code for
// "the player may play", to the callback at once; EnterGame has nothing to start.
using System;

namespace Plugins.AntiAddictionUIKit
{
    public class AntiAddictionCallbackData
    {
        public int code;
        public string extras;
    }

    public static class AntiAddictionUIKit
    {
        public static void Init(string clientId, bool useTimeLimit, bool usePaymentLimit, bool showSwitchAccount,
            Action<AntiAddictionCallbackData> callback, Action<string> onException)
        {
            callback?.Invoke(new AntiAddictionCallbackData { code = 500, extras = "" });
        }

        public static void EnterGame()
        {
        }
    }
}
