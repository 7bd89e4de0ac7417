using System;
using System.IO;
using System.Runtime.CompilerServices;

// The game keeps its singletons in statics: tests start it one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The game's records and cloud store go to a fresh folder of the test run, not the bin folder.</summary>
    public static class TestFolders
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        public static void Init()
        {
            Reset();
            AppDomain.CurrentDomain.ProcessExit += (_, _) => { if (Directory.Exists(Root)) Directory.Delete(Root, true); };
        }

        /// <summary>Points GAME_PERSISTENT_PATH and GAME_CLOUD_PATH at the run's folder again, after a test's own.</summary>
        public static void Reset()
        {
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Root, "persistent"));
            Environment.SetEnvironmentVariable("GAME_CLOUD_PATH", Path.Combine(Root, "cloud"));
        }
    }
}
