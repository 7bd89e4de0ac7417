using System;
using ET;

namespace Example
{
    /// <summary>
    /// Does the engine's part for the game's code: starts it through the CodeLoader, then reads typed lines:
    /// `wait <seconds>` runs frames of 1/30 s of game time, `quit` ends, anything else is a UI command
    /// followed by one frame. Ends at the end of input or when the game quits. Option --editor: editor mode.
    /// </summary>
    public static class Program
    {
        private const float FrameTime = 1 / 30f;

        public static int Main(string[] args)
        {
            if (Array.IndexOf(args, "--editor") >= 0)
            {
                Environment.SetEnvironmentVariable("GAME_EDITOR", "1");
            }
            CodeLoader.Instance.Start();
            string line;
            while (!UnityEngine.EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
                {
                    for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !UnityEngine.EngineLoop.QuitRequested; i--)
                    {
                        Frame();
                    }
                    continue;
                }
                try
                {
                    if (!UiCommands.Handle(words))
                    {
                        Console.WriteLine("unknown command: " + line);
                    }
                }
                catch (Exception e)
                {
                    // as the engine does, an exception in a UI handler is logged and the game goes on
                    Log.Error(e);
                }
                Frame();
            }
            CodeLoader.Instance.OnApplicationQuit?.Invoke();
            return 0;
        }

        private static void Frame()
        {
            CodeLoader.Instance.Update?.Invoke();
            CodeLoader.Instance.LateUpdate?.Invoke();
            UnityEngine.EngineLoop.Tick(FrameTime);
        }
    }
}
