// Stand-in for UnityEngine.GameObject and Transform (no Unity here). Engine scenes are not written, so
// GameObject.Find stands in for the scene's objects: it returns the object at a path of names, making a
// blank object tree for the parts that do not exist yet; such scene objects also have any child found
// by name (Transform.Find) and any component asked of them (GetComponent), as the scene would have.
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
            var parts = path.TrimStart('/').Split('/', 2);
            var root = sceneRoots.Find(t => t.gameObject.name == parts[0]);
            if (root == null)
            {
                root = new GameObject(parts[0]) { fromScene = true }.transform;
                sceneRoots.Add(root);
            }
            return parts.Length == 1 ? root.gameObject : root.Find(parts[1]).gameObject;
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

        /// <summary>The child at a path of names ("A/B"), or null; a scene object gets the missing ones blank.</summary>
        public Transform Find(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                var next = current.children.Find(c => c.gameObject.name == part);
                if (next == null && current.gameObject.fromScene)
                {
                    next = new GameObject(part) { fromScene = true }.transform;
                    next.SetParent(current, false);
                }
                current = next;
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
