using UnityEngine;

namespace ET
{
    public static class GameObjectHelper
    {
        /// <summary>The object a GameObject refers to by key: its child of that name, or the child's component T.</summary>
        public static T Get<T>(GameObject gameObject, string key) where T : class
        {
            var child = gameObject.transform.Find(key)?.gameObject;
            if (child == null)
            {
                return null;
            }
            return child as T ?? child.GetComponent<T>();
        }
    }
}
