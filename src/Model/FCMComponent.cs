namespace ET
{
    /// <summary>The anti-addiction (FCM) kit's settings; its logic is in FCMComponentSystem.</summary>
    public class FCMComponent : Entity
    {
        public static FCMComponent Instance;

        public bool useTimeLimit;
        public bool usePaymentLimit;
        public bool showSwitchAccount;
    }
}
