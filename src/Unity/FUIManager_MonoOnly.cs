using System.Collections.Generic;
using FairyGUI;

namespace ET
{
    /// <summary>The panels shown before the game's code runs (the download panel), by name.</summary>
    public static class FUIManager_MonoOnly
    {
        public static readonly Dictionary<string, GObject> AllMonoFUIs = new Dictionary<string, GObject>();

        public static void RemoveUI(string name)
        {
            if (AllMonoFUIs.TryGetValue(name, out var ui))
            {
                AllMonoFUIs.Remove(name);
                ui.Dispose();
            }
        }
    }

    public static class FUIEntry
    {
        /// <summary>Unloads a package that only the panels before the game's code used.</summary>
        public static void RemovePackage_MonoOnly(string packageName)
        {
            UIPackage.RemovePackage(packageName);
        }
    }
}
