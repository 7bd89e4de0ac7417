// Stand-in for UnityEngine.GameObject and Transform (no Unity here). Engine scenes are not written, so
// GameObject.Find stands in for the scene's objects: it returns the object at a path of names, making a
// blank object tree for the parts that do not exist yet; such scene objects also carry any component
// asked of them with GetComponent, as the scene would have set it up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private static readonly List<Transform> sceneRoots = new List<Transform>();

        internal readonly List<Component> components = new List<Component>();
        internal bool fromScene;
        private bool activeSelf = true;

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        /// <summary>"/A/B" or "A/B": the scene's root object A and its child B, made blank when missing.</summary>
        public static GameObject Find(string path)
        {
            Transform current = null;
            foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var next = current == null ? sceneRoots.Find(t => t.gameObject.name == part) : current.Find(part);
                if (next == null)
                {
                    next = new GameObject(part) { fromScene = true }.transform;
                    if (current == null) sceneRoots.Add(next);
                    else next.SetParent(current, false);
                }
                current = next;
            }
            return current?.gameObject;
        }

        internal static void RemoveRoot(Transform t) => sceneRoots.Remove(t);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            if (TryGetComponent(out T c)) return c;
            if (fromScene && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                var added = (Component)Activator.CreateInstance(typeof(T));
                added.gameObject = this;
                added.name = name;
                components.Add(added);
                return (T)(object)added;
            }
            return default;
        }

        public bool TryGetComponent<T>(out T component)
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    component = t;
                    return true;
                }
            }
            component = default;
            return false;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>The child at a path of names ("A/B"), or null.</summary>
        public Transform Find(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (parent != null) parent.children.Remove(this);
            else GameObject.RemoveRoot(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
