/*
 * Checks that the player's records survive a quit and a relaunch, each test on a temp folder of
 * its own reached through GAME_PERSISTENT_PATH. Start runs one whole launch and quit and hands
 * back the record component it left, so two calls in a row act as two sessions on the same files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ET;
using Xunit;

namespace Tests
{
    // The player's records, written under GAME_PERSISTENT_PATH (a fresh temp folder per test).
    public class RecordTests : System.IDisposable
    {
        /// <summary>
        /// A new name per instance, and xUnit builds a new instance for each test, so no test reads
        /// another's records.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "records-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Set before any Start, so each launch reads and writes its records under this folder.
        /// </summary>
        public RecordTests() => Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", this.dir);

        public void Dispose()
        {
            TestFolders.Reset();
            Directory.Delete(this.dir, true);
        }

        /// <summary>
        /// One launch then quit; the returned instance is still read, changed and saved after the
        /// quit.
        /// </summary>
        private static GameRecordComponent Start()
        {
            CodeLoader.Instance.Start();
            CodeLoader.Instance.OnApplicationQuit();
            return GameRecordComponent.Instance;
        }

        [Fact]
        public void FirstStartMakesANewPlayerAndTheSecondReadsItBack()
        {
            GameRecordComponent first = Start();
            Assert.True(first.isNewPlayer);
            Assert.Equal(CommonConfigCategory.Instance.Get(1001).LeftADCount, first.GlobalRecord.TodayLeftADCount);
            Assert.Empty(first.GlobalRecord.SignInPrizeId);
            Assert.Empty(first.GlobalRecord.ADSignInPrizeId);
            // A mapId of -1 marks no map in progress; the run tests see the same value once a run
            // ends or fails.
            Assert.Equal(-1, first.GameRecord.MapProgress.mapId);
            Assert.True(File.Exists(first.GameRecordFile));
            first.GameRecord.HeroData.Level = 3;
            first.SaveGameRecord();

            GameRecordComponent second = Start();
            Assert.False(second.isNewPlayer);
            Assert.Equal(first.GlobalRecord.FirstSignInDay, second.GlobalRecord.FirstSignInDay);
            Assert.Equal(3, second.GameRecord.HeroData.Level);
        }

        [Fact]
        public void AChangedClearFlagDeletesTheGlobalRecord()
        {
            GameRecordComponent first = Start();
            // Any flag that differs from the config's ClearRecordFlag, here one above it, makes
            // the next launch start over as a new player with the flag set back.
            first.FlagRecord.flag = CommonConfigCategory.Instance.Get(1001).ClearRecordFlag + 1;
            first.SaveFlagRecord();

            GameRecordComponent second = Start();
            Assert.True(second.isNewPlayer);
            Assert.Equal(CommonConfigCategory.Instance.Get(1001).ClearRecordFlag, second.FlagRecord.flag);
        }

        [Fact]
        public void ASavedRunIsReadBackWithItsDictionaries()
        {
            GameRecordComponent first = Start();
            first.GameRecord.BagData.MatResCountDic.Add(5013, 10);
            first.GameRecord.BagData.EquipResCountDic.Add(1002, 1);
            // 2^40 is 1099511627776, beyond the int range, so this checks that long values come
            // back whole.
            first.GameRecord.HeroData.HeroBaseProDict[10001] = 1L << 40;
            first.GameRecord.HeroData.LeftEquipList.Add(new EquipComboData { equipId = 1001, skill = new SkillData { ConfigId = 4001, level = 1 } });
            first.SaveGameRecord();

            WJSSGameRecord read = Start().GameRecord;
            Assert.Equal(10, read.BagData.MatResCountDic[5013]);
            Assert.Equal(1, read.BagData.EquipResCountDic[1002]);
            // A dictionary that was never filled comes back empty, not null.
            Assert.Empty(read.BagData.ZhaoShiResCountDic);
            Assert.Equal(1L << 40, read.HeroData.HeroBaseProDict[10001]);
            Assert.Equal(5, read.HeroData.HeroBaseProDict.Count);
            Assert.Equal(4001, read.HeroData.LeftEquipList[^1].skill.ConfigId);
        }
    }
}
