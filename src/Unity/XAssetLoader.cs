using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ET
{
    /// <summary>
    /// Loads the game's assets by path. No art ships with the game, so an asset is a blank placeholder
    /// named after its file, made once per path. Scenes are a record of the loaded scene paths.
    /// </summary>
    public static class XAssetLoader
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly HashSet<string> scenes = new HashSet<string>();

        public static T LoadAsset<T>(string path) where T : Object, new()
        {
            if (!assets.TryGetValue(path, out var asset) || !(asset is T))
            {
                asset = new T { name = Path.GetFileNameWithoutExtension(path) };
                assets[path] = asset;
            }
            return (T)asset;
        }

        public static void LoadScene(string path)
        {
            scenes.Add(path);
        }

        public static void UnLoadScene(string path)
        {
            scenes.Remove(path);
        }
    }
}
