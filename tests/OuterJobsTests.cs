/*
 * Starts the whole game for each test with a per-test persistent and cloud folder, then works the
 * main panel's outer buttons as the host does. Click acts on a panel object directly, while Touch
 * goes through Example.UiCommands, which refuses clicks on whatever a shown panel covers. Tests
 * read controller pages, the JSON saved under Record, captured console output and rows in the
 * LeanCloud store. Some call Stop and Start again to check what a restart keeps. Dispose quits the
 * game, clears the test's variables, points the variables back at the run's folder and deletes the
 * test's own folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using ET;
using FairyGUI;
using LeanCloud.Storage;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The main panel's outer jobs, each through the start as the host runs it.</summary>
    public class OuterJobsTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "outer-" + Guid.NewGuid().ToString("N"));

        public OuterJobsTests()
        {
            // Set before Start, so the game's records and cloud store land in this test's folder.
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(dir, "p"));
            Environment.SetEnvironmentVariable("GAME_CLOUD_PATH", Path.Combine(dir, "c"));
        }

        private static void Start(bool editor = false, string version = null)
        {
            // GAME_EDITOR and GAME_VERSION are cleared when not asked for, so each start sees only
            // its own settings.
            Environment.SetEnvironmentVariable("GAME_EDITOR", editor ? "1" : null);
            Environment.SetEnvironmentVariable("GAME_VERSION", version);
            // Cleared so that a quit requested by an earlier start is not taken for this one.
            EngineLoop.QuitRequested = false;
            CodeLoader.Instance.Start();
        }

        private static void Stop()
        {
            CodeLoader.Instance.OnApplicationQuit?.Invoke();
            // Kills tweens left by the stopped game, so they do not run into the next start.
            DOTween.KillAll();
        }

        public void Dispose()
        {
            Stop();
            foreach (var name in new[] { "GAME_EDITOR", "GAME_VERSION" })
                Environment.SetEnvironmentVariable(name, null);
            // Stop runs first, so the game quits while its folder still exists; only then is the
            // folder deleted.
            TestFolders.Reset();
            EngineLoop.QuitRequested = false;
            Directory.Delete(dir, true);
        }

        private static GObject At(string path) => GRoot.inst.Find("MainPanel/" + path);
        private static void Click(string path) => At(path).Click();
        /// <summary>A click as the host takes it from the player: refused on what a shown panel covers.</summary>
        private static void Touch(string path) => Example.UiCommands.Handle(new[] { "click", "MainPanel/" + path });
        private static int Page(string ctrl) => ((GComponent)GRoot.inst.Find("MainPanel")).GetController(ctrl).selectedIndex;
        /// <summary>
        /// Reads a record file the game saved under this test's persistent folder.
        /// </summary>
        private string Saved(string file) => File.ReadAllText(Path.Combine(dir, "p", "Record", file));

        /// <summary>
        /// Creates a user with the given name and nickname in the store before the game starts.
        /// </summary>
        private static LCUser SaveUser(string name)
        {
            var user = new LCUser { Username = name };
            user["nickname"] = name;
            user.Save().Wait();
            return user;
        }

        [Fact]
        public void VersionAboveTheAppsMajorShowsTheTipWhoseQuitQuits()
        {
            Start(version: "0.9.0");
            // Version 0.9.0 shows the version tip, page 1.
            Assert.Equal(1, Page("VersionErrorTipCtrl"));
            Touch("YesBtn");
            // The tip covers the privacy Yes and the login, so both touches are refused: privacy
            // stays shown and the game is not entered.
            Touch("LoginCom/LoginBtn");
            Assert.Equal((1, 0), (Page("YinsiCtrl"), Page("MainProcessCtrl")));
            Touch("VersionTipCom/QuitBtn");
            Assert.True(EngineLoop.QuitRequested);
        }

        [Fact]
        public void PrivacyListHoldsTheShippedTextAndYesClosesIt()
        {
            Start();
            // The privacy list shows the shipped text, which contains "placeholder".
            Assert.Contains("placeholder", At("YinsiList/0/n0").text);
            Assert.Equal(1, Page("YinsiCtrl"));
            // While privacy is shown the login touch is refused; after Yes the same touch enters
            // the game, page 2.
            Touch("LoginCom/LoginBtn");
            Assert.Equal(0, Page("MainProcessCtrl"));
            Touch("YesBtn");
            Touch("LoginCom/LoginBtn");
            Assert.Equal((0, 2), (Page("YinsiCtrl"), Page("MainProcessCtrl")));
        }

        [Fact]
        public void TapLoginGoesToTheGameAndIsKeptForTheNextStart()
        {
            Start();
            Assert.NotEqual(2, Page("MainProcessCtrl"));
            Assert.Equal((true, false, false), (At("LoginCom").shown, At("MainWaveCom").shown, At("Hero").shown));
            Click("LoginCom/LoginBtn");
            Assert.Equal(2, Page("MainProcessCtrl"));
            Assert.Equal((false, true, true), (At("LoginCom").shown, At("MainWaveCom").shown, At("Hero").shown));
            // After login, cloud storing is no longer skipped.
            Assert.False(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance));
            Stop();
            Start();
            // A restart goes straight into the game with the saved login of local-player.
            Assert.Equal(2, Page("MainProcessCtrl"));
            Assert.Equal("local-player", TapSDKComponent.Instance.currentUser.Username);
        }

        [Fact]
        public void BlacklistedAccountGetsTheBlacklistPanelWhoseQuitQuits()
        {
            // The blacklist row is keyed by the object id of the user named local-player, the name
            // the login uses.
            var user = SaveUser("local-player");
            var row = new LCObject("AccountBlackList");
            row["TapId"] = user.ObjectId;
            row.Save().Wait();
            Start();
            Assert.False(At("BlackListCom").visible);
            Touch("YesBtn");
            Touch("LoginCom/LoginBtn");
            Assert.True(At("BlackListCom").visible);
            // The blacklist panel covers the entrance door, so that touch is refused and the
            // entrance-door page stays at 1.
            Touch("EntranceDoorCom/Door1");
            Assert.Equal(1, Page("EntranceDoorCtrl"));
            Touch("BlackListCom/QuitBtn");
            Assert.True(EngineLoop.QuitRequested);
        }

        [Fact]
        public void FcmButtonShowsTheAntiAddictionPanelAndYesHidesIt()
        {
            Start();
            Click("FCMBtn");
            Assert.True(At("FCMCom").visible);
            Click("FCMCom/YesBtn");
            Assert.False(At("FCMCom").visible);
        }

        [Fact]
        public void StartAsksForTheAndroidPermissions()
        {
            var output = Console.Out;
            var text = new StringWriter();
            // Console output of the start is captured, and the finally block restores it even if
            // Start throws, so later tests do not write into this writer.
            Console.SetOut(text);
            try
            {
                Start();
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Contains("android.permission.READ_PHONE_STATE", text.ToString());
        }

        [Fact]
        public void SettingsOpenCloseQuitAndTheMusicSwitchIsSaved()
        {
            Start();
            Click("ConfigBtn");
            Assert.Equal(1, Page("ConfigCtrl"));
            // Clicking the mask closes the settings page.
            Click("ConfigCom/Mask");
            Assert.Equal(0, Page("ConfigCtrl"));
            // Music off sets the BGM volume to 0 and is saved to RecordFlag.txt.
            Click("ConfigCom/MusicBtn");
            Assert.Equal("音乐:关", ((GButton)At("ConfigCom/MusicBtn")).title);
            Assert.Equal(0f, GlobalMusicComponent.Instance.BGM.volume);
            Assert.Contains("\"musicSwitch\":false", Saved("RecordFlag.txt"));
            Click("ConfigCom/QuitBtn");
            Assert.True(EngineLoop.QuitRequested);
        }

        [Fact]
        public void MusicLoadsEveryClipAndLoopsTheBgm()
        {
            Start();
            var music = GlobalMusicComponent.Instance;
            // One loaded clip for each music table row; the BGM plays the "bgm" clip in a loop.
            Assert.Equal(MusicClipConfigCategory.Instance.GetAll().Count, music.ClipDict.Count);
            Assert.Same(music.ClipDict["bgm"], music.BGM.clip);
            Assert.True(music.BGM.loop);
        }

        [Fact]
        public void LogButtonTogglesTheLogViewer()
        {
            Start();
            var reporter = GlobalComponent.Instance.Reporter;
            Click("LogBtn");
            Assert.True(reporter.GetComponent<Reporter>().show);
            Click("LogBtn");
            Assert.False(reporter.GetComponent<Reporter>().show);
        }

        [Fact]
        public void RankListIsBuiltFromTheStoresSavedResults()
        {
            var rival = SaveUser("rival");
            // 100 seconds of WinTimeRank shows as 00:01:40 in the list.
            LCLeaderboard.UpdateStatistics(rival, new Dictionary<string, double> { { "WinTimeRank", 100 }, { "KillRank", 7 } }).Wait();
            Start();
            Click("RankBtn");
            Assert.Equal(1, Page("RankCtrl"));
            // Click rather than Touch, so the login goes through although the rank page is open;
            // the list is then built with the rival only.
            Click("LoginCom/LoginBtn");
            var list = (GList)At("RankCom/RankList");
            Assert.Equal(1, list.numChildren);
            Assert.Equal("00:01:40", list.GetChildAt(0).asCom.GetChild("Time").text);
            GlobalRankComponent.Instance.PushKillRankResult(9).Coroutine();
            // Ticking the loop lets the async push of 9 kills and the list rebuild finish.
            EngineLoop.Tick(120f);
            Assert.Equal(2, list.numChildren);
            var first = list.GetChildAt(0).asCom;
            // The local player now ranks first with 9 kills and is marked IsMe, while the rival is
            // not.
            Assert.Equal(("1", "local-player", "9", 1), (first.GetChild("RankIndex").text, first.GetChild("PlayerName").text, first.GetChild("Kill").text, first.GetController("IsMe").selectedIndex));
            Assert.Equal(0, list.GetChildAt(1).asCom.GetController("IsMe").selectedIndex);
            Click("RankMask");
            Assert.Equal(0, Page("RankCtrl"));
        }

        [Fact]
        public void SignInOpensTodaysPrizeAndRecordsTheClaim()
        {
            Start();
            Click("SignInBtn");
            // After two clicks the sign-in page is still open.
            Click("SignInBtn");
            Assert.Equal(1, Page("SignInCtrl"));
            Assert.Equal(SignInPrizeConfigCategory.Instance.GetAll().Count, ((GList)At("SignInCom/PrizeList")).numChildren);
            Assert.Equal(SignInPrizeConfigCategory.Instance.GetAll().Count, FUI_MainPanelComponent.Instance.XBCQPrizeList.Count);
            // Tomorrow's normal button is state 1; today's is 0 and turns 2 once claimed, saving
            // id 1001 to GlobalRecord.txt.
            Assert.Equal(1, ((GButton)At("SignInCom/PrizeList/1/NormalBtn")).GetController("GetStateCtrl").selectedIndex);
            var today = (GButton)At("SignInCom/PrizeList/0/NormalBtn");
            Assert.Equal(0, today.GetController("GetStateCtrl").selectedIndex);
            today.Click();
            Assert.Equal(2, today.GetController("GetStateCtrl").selectedIndex);
            Assert.Contains("\"SignInPrizeId\":[1001]", Saved("GlobalRecord.txt"));
            Click("SignInCom");
            Assert.Equal(0, Page("SignInCtrl"));
            // The prize on the button is in the bag, also after a restart.
            Stop();
            Start();
            Click("BagBtn");
            // After a restart the bag's first entry is today's prize, described by the button's
            // title.
            Assert.Equal(today.title, At("BagCom/BagList/0/Desc").text);
        }

        [Fact]
        public void SignInDaysOpenFromTheFirstDayAndANewCycleStartsAfterTheLast()
        {
            Start();
            var record = GameRecordComponent.Instance.GlobalRecord;
            var panel = FUI_MainPanelComponent.Instance;
            // A first sign-in day two days back opens days 0 to 2; day 3's ad button stays at
            // state 1.
            record.FirstSignInDay = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss");
            panel.InitSignIn();
            Click("SignInBtn");
            Assert.Equal(0, ((GButton)At("SignInCom/PrizeList/2/ADBtn")).GetController("GetStateCtrl").selectedIndex);
            Assert.Equal(1, ((GButton)At("SignInCom/PrizeList/3/ADBtn")).GetController("GetStateCtrl").selectedIndex);
            record.SignInPrizeId.Add(1001);
            // Going back a whole cycle's count of days starts a new cycle: the claims are cleared
            // and today is prize 0.
            record.FirstSignInDay = DateTime.Now.AddDays(-SignInPrizeConfigCategory.Instance.GetAll().Count).ToString("yyyy-MM-dd HH:mm:ss");
            panel.InitSignIn();
            Assert.Empty(record.SignInPrizeId);
            Assert.Equal(0, panel.TodayPrizeNum);
        }

        [Fact]
        public void CdKeyGivesItsTipForAKnownAUsedAndAnUnknownKey()
        {
            Start();
            Click("CDKeyBtn");
            Assert.Equal(1, Page("CDKeyComCtrl"));
            // The same key twice gives success, then already used; an unknown key gives not found,
            // and each try empties the field.
            foreach (var (key, tip) in new[] { ("WJSS2024", "兑换成功"), ("WJSS2024", "已兑换"), ("NOSUCHKEY", "兑换码不存在") })
            {
                At("CDKeyCom/CDKey").text = key;
                Click("CDKeyCom/YesBtn");
                Assert.Contains(tip, At("TipText").text);
                Assert.Equal("", At("CDKeyCom/CDKey").text);
            }
            Assert.Contains("WJSS2024", Saved("CDKeyHistoryPath.txt"));
            Click("CDKeyBtn");
            At("CDKeyCom/CDKey").text = "X";
            // Cancel closes the page and clears a typed key.
            Click("CDKeyCom/CancelBtn");
            Assert.Equal((0, ""), (Page("CDKeyComCtrl"), At("CDKeyCom/CDKey").text));
        }
    
        [Fact]
        public void SpeedButtonStepsTheBattleSpeedAndSavesIt()
        {
            Start();
            Click("SpeedBtn");
            // One click makes the title x2 and saves battleSpeed 1.
            Assert.Equal("战斗速度x2", ((GButton)At("SpeedBtn")).title);
            Assert.Contains("\"battleSpeed\":1", Saved("RecordFlag.txt"));
        }

        [Fact]
        public void GmPanelInTheEditorWorksOnTheHeroAndTheBag()
        {
            Start(editor: true);
            // An editor start goes straight into the game with the GM page shown.
            Assert.Equal((2, 1), (Page("MainProcessCtrl"), Page("GMStateCtrl")));
            var hero = WJSSHeroCardComponent.Instance.CardEntity.numCom;
            var genGu = hero[NumericType.GenGuBase];
            Click("GMCom/AddGG");
            Assert.Equal(genGu + 100, hero[NumericType.GenGuBase]);
            var bag = WJSSBagComponent.Instance.bagData.MatResCountDic;
            // The mat list entry carries its material id as data.
            var matId = (int)At("GMCom/MatList/0").data;
            var count = bag.GetValueOrDefault(matId);
            Click("GMCom/MatList/0");
            Click("GMCom/AddMatBtn");
            ((GComboBox)At("GMCom/MatCountPop")).selectedIndex = 1;
            Click("GMCom/AddMatBtn");
            // After the entry is selected, the first add uses the default count of 1; with the
            // count popup at index 1 the second adds 10.
            Assert.Equal(count + 1 + 10, bag[matId]);
        }

        [Fact]
        public void CloudSyncAfterLoginSavesThePlayersRowAndSkipsWithoutLogin()
        {
            Start();
            // Before login, cloud storing is skipped.
            Assert.True(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance));
            Click("LoginCom/LoginBtn");
            // Login saves the player's GameResRecord row, keyed by the user's object id, at level
            // 1.
            var row = new LCQuery<LCObject>("GameResRecord").WhereEqualTo("TapId", TapSDKComponent.Instance.currentUser.ObjectId).First().Result;
            Assert.Equal(1, Convert.ToInt32(row["Level"]));
            Assert.NotNull(new LCQuery<LCObject>("GameNumStatistics").Get("649c525d713e015b68237def").Result);
        }

        [Fact]
        public void RewardAdCountsTheDayDownAndGivesTheRewardAndBannerButtonsShowAndClose()
        {
            Start();
            Click("LoginCom/LoginBtn");
            var bag = WJSSBagComponent.Instance.bagData.MatResCountDic;
            var jade = bag.GetValueOrDefault(5013);
            Click("SignInBtn");
            Click("SignInCom/PrizeList/0/ADBtn");
            // The ad's ten, and day 1's prize for the ad claim and for the normal one it claims too.
            Assert.Equal(jade + 10 + 1 + 1, bag[5013]);
            // Both claims of 1001 are saved with one ad use taken from maxADCount.
            Assert.Contains("\"SignInPrizeId\":[1001],\"ADSignInPrizeId\":[1001],\"TodayLeftADCount\":" + (GameRecordComponent.Instance.maxADCount - 1), Saved("GlobalRecord.txt"));
            var output = Console.Out;
            var text = new StringWriter();
            Console.SetOut(text);
            try
            {
                Click("ShowExpressADBtn");
                Click("CloseExpressADBtn");
            }
            finally
            {
                Console.SetOut(output);
            }
            // The banner buttons only print their two lines, captured with the console.
            Assert.Equal("[ad] banner shown\n[ad] banner closed\n", text.ToString());
        }
    }
}
