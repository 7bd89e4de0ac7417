// Stand-in for UnityEngine.Resources and TextAsset (no Unity here): Load reads the text files that ship
// with the game from the folder "Resources" beside the game's assembly; the name has no extension.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>The shipped file "name.*" (null when there is none).</summary>
        public static T Load<T>(string path) where T : Object
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(dir)) return null;
            foreach (var file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } as T;
            }
            return null;
        }
    }
}
