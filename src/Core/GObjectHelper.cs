/*
 * Keeps one static map from each FairyGUI object to its FUI wrapper. Add replaces any earlier
 * binding, Remove drops it, and Get returns null when the object is null, unbound, or bound to a
 * wrapper of another type.
 */
using System.Collections.Generic;
using FairyGUI;

namespace ET
{
    /// <summary>Which FUI wrapper is bound to which FairyGUI object.</summary>
    public static class GObjectHelper
    {
        /// <summary>
        /// Shared by every wrapper and never cleared here, so a binding stays until Remove is
        /// called.
        /// </summary>
        private static readonly Dictionary<GObject, FUI> fuis = new Dictionary<GObject, FUI>();

        public static T Get<T>(this GObject self) where T : FUI
        {
            return self != null && fuis.TryGetValue(self, out FUI fui) ? fui as T : null;
        }

        public static void Add(this GObject self, FUI fui)
        {
            if (self != null)
                fuis[self] = fui;
        }

        public static void Remove(this GObject self)
        {
            if (self != null)
                fuis.Remove(self);
        }
    }
}
