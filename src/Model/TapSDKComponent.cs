using LeanCloud.Storage;

namespace ET
{
    /// <summary>The TapTap sign-in state of the player; its logic is in TapSDKComponentSystem.</summary>
    public class TapSDKComponent : Entity
    {
        public static TapSDKComponent Instance;

        public bool LoginSuccess;
        public bool NoADPermission;
        public LCUser currentUser;
    }
}
