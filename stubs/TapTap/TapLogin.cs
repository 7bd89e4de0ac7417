// Stand-in for the TapTap sign-in SDK (no TapTap service here): signs in one local player, whose user name is
// the setting GAME_TAP_USER_ID (default "local-player"), as a user ("_User") of the cloud store, and keeps the
// login cached in the file tap-login.txt (the user's object id) in Application.persistentDataPath, for the
// next start.
using System;
using System.IO;
using System.Threading.Tasks;
using LeanCloud.Storage;

namespace TapTap.Common
{
    public static class TapLogin
    {
        static string CachePath => Path.Combine(UnityEngine.Application.persistentDataPath, "tap-login.txt");

        /// <summary>Signs the local player in (a new user on the first sign-in, nickname = user name) and caches the login.</summary>
        public static async Task<LCUser> Login()
        {
            var id = Environment.GetEnvironmentVariable("GAME_TAP_USER_ID");
            if (string.IsNullOrEmpty(id)) id = "local-player";
            var user = await new LCQuery<LCUser>("_User").WhereEqualTo("username", id).First();
            if (user == null)
            {
                user = new LCUser { Username = id };
                user["nickname"] = id;
                await user.Save();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(CachePath));
            File.WriteAllText(CachePath, user.ObjectId);
            return user;
        }

        /// <summary>The user of the cached login, or null when there is none or the store no longer has that user.</summary>
        public static Task<LCUser> GetCurrentUser()
        {
            var id = File.Exists(CachePath) ? File.ReadAllText(CachePath).Trim() : "";
            return Task.FromResult(id.Length > 0 ? LCStore.Get("_User", id) as LCUser : null);
        }
    }
}
