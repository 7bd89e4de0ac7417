// Stand-in for the game's ad-SDK wrapper (the reward and banner ads of the ad service these machines lack):
// "shows" an ad by writing a line, and reports a reward ad watched through the caller's callback. Its
// config (NoADPermission) is read from CSJConfig.json in Application.persistentDataPath, the file the game
// writes it to.
using System;
using System.IO;
using System.Text.Json;

namespace Game
{
    public class CSJConfigData
    {
        public bool NoADPermission;
    }

    public class CSJADManager
    {
        static CSJADManager instance;
        public static CSJADManager Instance => instance ??= new CSJADManager();

        public CSJConfigData CSJConfigData;

        CSJADManager()
        {
            var options = new JsonSerializerOptions { IncludeFields = true };
            CSJConfigData = File.Exists(CSJConfigPath) ? JsonSerializer.Deserialize<CSJConfigData>(File.ReadAllText(CSJConfigPath), options) : new CSJConfigData();
        }

        public string CSJConfigPath
        {
            get
            {
                var dir = UnityEngine.Application.persistentDataPath;
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "CSJConfig.json");
            }
        }

        /// <summary>The ad is always watched to the end: onWatched runs, onFail never does.</summary>
        public void ShowRewardAd(Action onWatched, string userId, bool failUseSuccess, Action onFail)
        {
            Console.WriteLine("[ad] reward ad watched (user " + userId + ")");
            onWatched?.Invoke();
        }

        /// <summary>Shows the banner (express) ad; onShown runs once it is shown.</summary>
        public void ShowBannerAd(Action onShown = null)
        {
            Console.WriteLine("[ad] banner shown");
            onShown?.Invoke();
        }

        public void CloseBannerAd()
        {
            Console.WriteLine("[ad] banner closed");
        }
    }
}
