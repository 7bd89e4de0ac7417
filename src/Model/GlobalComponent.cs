using UnityEngine;

namespace ET
{
    /// <summary>The scene's global object, the log viewer (Reporter) and the Android permissions the game asks for.</summary>
    public class GlobalComponent : Entity
    {
        public static GlobalComponent Instance;

        public Transform Global;
        public GameObject Reporter;
        public string[] Permissions = { "android.permission.READ_PHONE_STATE", "android.permission.WRITE_EXTERNAL_STORAGE" };
    }
}
