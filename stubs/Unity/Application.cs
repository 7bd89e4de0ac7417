// Stand-in for UnityEngine.Application (no Unity here): its settings come from environment variables
// (GAME_VERSION, GAME_PERSISTENT_PATH, GAME_EDITOR=1) and Quit asks the host to end its frame loop.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string version => Environment.GetEnvironmentVariable("GAME_VERSION") is { Length: > 0 } v ? v : "1.0.0";

        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH") is { Length: > 0 } p ? p : Path.Combine(Directory.GetCurrentDirectory(), "persistent");

        public static bool isEditor => Environment.GetEnvironmentVariable("GAME_EDITOR") == "1";

        public static void Quit() => EngineLoop.QuitRequested = true;
    }
}
