// Stand-in for the Unity engine's object model (no Unity here): Object, Component, Behaviour, MonoBehaviour.
// Objects live in memory only; "destroyed" objects test false like the engine's.
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>A component leaves its GameObject; a GameObject leaves its parent (or the scene) with its children.</summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj is null) return;
            obj.destroyed = true;
            if (obj is GameObject go) go.transform.SetParent(null, true);
            else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
        }

        /// <summary>Nothing is unloaded between scenes here: every object already stays.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
