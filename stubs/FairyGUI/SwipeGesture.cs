// Stand-in for FairyGUI's swipe gesture on an object: no touch input here, the host swipes with Swipe.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace FairyGUI
{
    public class SwipeGesture
    {
        private static readonly ConditionalWeakTable<GObject, SwipeGesture> gestures = new ConditionalWeakTable<GObject, SwipeGesture>();

        /// <summary>The movement of the swipe (x to the right, y downward).</summary>
        public Vector2 position;
        public readonly EventListener onEnd;

        public SwipeGesture(GObject host)
        {
            onEnd = new EventListener();
            gestures.AddOrUpdate(host, this);
        }

        /// <summary>The gesture made on host, or null.</summary>
        public static SwipeGesture Of(GObject host) => gestures.TryGetValue(host, out SwipeGesture g) ? g : null;

        /// <summary>A finished swipe by (dx, dy): onEnd fires.</summary>
        public void Swipe(float dx, float dy)
        {
            position = new Vector2(dx, dy);
            onEnd.Call();
        }
    }
}
