// Stand-in for UnityEngine.Android (no device here: a permission request has nothing to ask) and for the
// namespace UnityEngine.EventSystems, which the game only imports.
namespace UnityEngine.Android
{
    public static class Permission
    {
        public static void RequestUserPermission(string permission)
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Marks the namespace; nothing of it is used.</summary>
    public static class EventSystemsNamespace
    {
    }
}
