/*
 * Drives the whole game through its UI, as a player would, and checks what the record and the
 * panel then show. Play starts the game on a fresh record folder, steps frames with Wait, finds
 * controls under MainPanel, and sets up boards or ends maps by editing the saved record and
 * relaunching. The static accessors fetch the live singletons on each use, so they follow a
 * Restart. The tests cover entering a run, swipes and cards, the rage and BaiXiaoSheng features,
 * death, revival, restarting, resuming, row generation and the stage doors.
 */
using System;
using System.IO;
using System.Linq;
using ET;
using FairyGUI;
using Xunit;

namespace Tests
{
    /// <summary>Starts the game as the host does, on a record folder of its own, and plays it on the UI.</summary>
    public abstract class Play : System.IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, and xUnit builds one instance per test, so tests
        /// never share saved files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));

        public Play()
        {
            // Set before Start so the launch keeps its records under Dir; each test therefore
            // begins as a new player on the doors screen.
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", this.Dir);
            CodeLoader.Instance.Start();
        }

        public void Dispose()
        {
            CodeLoader.Instance.OnApplicationQuit();
            TestFolders.Reset();
            Directory.Delete(this.Dir, true);
        }

        /// <summary>
        /// A relaunch on the same folder: only what was saved before the quit is read back by the
        /// new Start.
        /// </summary>
        public static void Restart()
        {
            CodeLoader.Instance.OnApplicationQuit();
            CodeLoader.Instance.Start();
        }

        /// <summary>
        /// Runs seconds x 30 frames of 1/30 s, each an Update, a LateUpdate and an engine tick;
        /// Wait(0.5f) runs 15 frames and Wait(3) runs 90.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < seconds * 30; i++)
            {
                CodeLoader.Instance.Update();
                CodeLoader.Instance.LateUpdate();
                UnityEngine.EngineLoop.Tick(1 / 30f);
            }
        }

        /// <summary>
        /// Paths are relative to MainPanel, so "BagBtn" looks up "MainPanel/BagBtn".
        /// </summary>
        public static GObject Find(string path) => GRoot.inst.Find("MainPanel/" + path);
        public static void Click(string path) => Find(path).Click();

        /// <summary>
        /// The default half-second wait lets the board's move end before the caller asserts, as the
        /// swipe test shows with MoveState false.
        /// </summary>
        public static void Swipe(int x, int y, float wait = 0.5f)
        {
            SwipeGesture.Of(Find("TouchPad")).Swipe(x, y);
            Wait(wait);
        }

        public static void Drag(string from, string to)
        {
            Find(from).onDragStart.Call(0);
            DragDropManager.inst.Drop(Find(to));
        }

        /// <summary>
        /// Expression-bodied, so each use reads the current singleton; after Restart these reach
        /// the new launch's objects.
        /// </summary>
        public static FUI_MainPanel Panel => FUI_MainPanelComponent.Instance.mainPanel;
        public static WJSSGameRecord Record => GameRecordComponent.Instance.GameRecord;
        public static WJSSMainWaveComponent Wave => WJSSMainWaveComponent.Instance;
        public static WJSSHeroCardComponent Hero => WJSSHeroCardComponent.Instance;
        public static WJSSBagComponent Bag => WJSSBagComponent.Instance;
        public static string Tip => Panel.m_TipText.text;
        /// <summary>
        /// The slot is row x 3 + column, so slots 0, 3 and 6 are the left column of rows 0, 1 and
        /// 2.
        /// </summary>
        public static CardData Card(int slot) => Wave.CurrentCardArr[slot].CardData();

        public static void EnterRun(int degree = 0, string door = "Door1")
        {
            // The difficulty button is named n23 followed by 4 + degree: degree 0 clicks n234 and
            // degree 3 clicks n237.
            Click("EntranceDoorCom/GameConfigCom/n23" + (4 + degree));
            Click("EntranceDoorCom/" + door);
        }

        /// <summary>Puts these cards (card type, config id) on the board, row 0 first, and starts again on
        /// the saved run.</summary>
        public static void Board(params (int type, int id)[] cards)
        {
            // Card i goes to row i / 3 and column i % 3, so the ninth card (i = 8) sits at row 2,
            // column 2; ProgressRowIndex starts equal to the row.
            Record.MapProgress.CardList = cards.Select((c, i) => new CardData
            {
                CardType = c.type, ConfigId = c.id, RowIndex = i / 3, ColumeIndex = i % 3, ProgressRowIndex = i / 3
            }).ToList();
            // The save has to come before Restart, or the relaunch would read the record as it
            // stood before the new card list.
            GameRecordComponent.Instance.SaveGameRecord();
            Restart();
        }

        /// <summary>Ends the current map: the rows left are dropped and the board advances three times.</summary>
        public static void EndMap()
        {
            // Keeps only the first three rows; RowList must hold at least three, or RemoveRange
            // gets a negative count and throws.
            Record.MapProgress.RowList.RemoveRange(3, Record.MapProgress.RowList.Count - 3);
            for (int i = 0; i < 3; i++)
            {
                Wave.MoveDownTween();
                Wait(0.5f);
            }
        }
    }

    public class RunTests : Play
    {
        [Fact]
        public void ADifficultyAndADoorStartARunAndDoorsRefreshForAYuLingLong()
        {
            // A new player starts on the doors screen with difficulty 1 selected.
            Assert.Equal(1, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.Equal(1, Panel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex);
            // A refresh costs one 5013: with none the panel only shows a tip, and with one the
            // refresh uses it up.
            Click("EntranceDoorCom/RefreshBtn");
            Assert.Contains("缺少玉玲珑", Tip);
            Bag.AddMat(5013, 1);
            Click("EntranceDoorCom/RefreshBtn");
            Assert.Equal(0, Bag.GetMatLeftCount(5013));

            // Door2's caption is read before entering, to compare with the name of the map the run
            // opens.
            string door = Find("EntranceDoorCom/Door2").text;
            EnterRun(2, "Door2");
            Assert.Equal(0, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.Equal(2, Record.GameDegree);
            Assert.Equal(door, WJSSMapConfigCategory.Instance.Get(Record.MapProgress.mapId).MapName);
            Assert.Equal(door, Panel.m_MapName.text);
            // The map entered moves from the first group's LeftLevels into its LevelHistory.
            Assert.Equal(new[] { Record.MapProgress.mapId }, Record.MapList[0].LevelHistory);
            Assert.DoesNotContain(Record.MapProgress.mapId, Record.MapList[0].LeftLevels);
            Assert.All(Wave.CurrentCardArr, Assert.NotNull);
            Assert.True(Panel.m_WQKBtn.Visible && Panel.m_BXSBtn.Visible);
        }

        [Fact]
        public void ASwipeMovesTheHeroActsOnTheFrontCardAndTheBoardAdvancesOneRow()
        {
            EnterRun();
            int equipId = Card(0).ConfigId;
            // Both swipes go in before any frame runs; TargetPos ends at 0, one left of the start
            // column 1, so the right swipe does not move the hero.
            SwipeGesture.Of(Find("TouchPad")).Swipe(-100, 0);
            SwipeGesture.Of(Find("TouchPad")).Swipe(100, 0);
            Assert.Equal(0, Hero.TargetPos);
            Assert.Equal(1, Bag.GetLeftEquipMatCount(equipId));
            Wait(0.5f);
            Assert.False(Wave.MoveState);
            // One row advanced: the left column now holds progress rows 1, 2 and 3.
            Assert.Equal(4, Record.MapProgress.RowNodeIndex);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 0, 3, 6 }.Select(s => Card(s).ProgressRowIndex));
            Assert.All(Wave.CurrentCardArr, Assert.NotNull);
            Assert.Equal(1, Hero.data.Exp);
            Assert.Equal(1, Record.MapProgress.KuangBaoZhi);
            // The logic of slot 0 is bound to the very Card0 object on screen.
            Assert.Same(Wave.CurrentCardArr[0].mainWaveLogic.card.self, Find("MainWaveCom/Card0"));
        }

        [Fact]
        public void EquipmentGoesToTheBagUntilItIsFullAndMaterialCardsFollowTheirRules()
        {
            EnterRun();
            // With room for no equipment, the downward swipe adds nothing to the bag and only
            // leaves a tip.
            GlobalGameComponent.Instance.commonConfig.EquipMaxCount = 0;
            Swipe(0, -100);
            Assert.Contains("背包已满", Tip);
            Assert.Empty(Bag.bagData.EquipResCountDic);

            // Row 0 holds the materials 2001, 2021 and 5013 in columns 0 to 2, with six monsters
            // behind them.
            Board((2, 2001), (2, 2021), (2, 5013), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001));
            // HPBase 500 makes the heal easy to read: HP rises to 550.
            Hero.CardEntity.numCom[NumericType.HPBase] = 500;
            Swipe(-100, 0);
            // JiaoHuaJi: one of the map's first material, DamageRate x Data0 / 100 HP, Data1 WuXing.
            Assert.Equal(1, Bag.GetMatLeftCount(5001));
            Assert.Equal(550, Hero.CardEntity.numCom[NumericType.HP]);
            Assert.Equal(1, Hero.CardEntity.numCom[NumericType.WuXing]);
            Assert.EndsWith("x 1", Panel.m_Mat1Count.text);

            // The hero's column carries across Board's relaunch, so this right swipe from column 0
            // reaches 2021 in column 1, and the next one 5013 in column 2.
            Board((2, 2001), (2, 2021), (2, 5013), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001));
            Swipe(100, 0);
            // JiuHuLu: the map's second material, Data2 of them at Data1 % or one; Data0 GenGu.
            Assert.Contains(Bag.GetMatLeftCount(5002), new[] { 1, 2 });
            Assert.Equal(1, Hero.CardEntity.numCom[NumericType.GenGu]);

            Board((2, 2001), (2, 2021), (2, 5013), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001));
            Swipe(100, 0);
            Assert.Equal(1, Bag.GetMatLeftCount(5013));
        }

        [Fact]
        public void TheMapEndsAtTheLastRowWithDoorsAndTheRunIsWonAfterTheLastStage()
        {
            EnterRun();
            // A NeiGong in the bag makes the end-of-map page list it.
            Bag.AddNeiGong(3001);
            EndMap();
            Assert.Equal(-1, Record.MapProgress.mapId);
            Assert.Equal("混元功·上 Lv.1", Find("NeiGongCom/NeiGongList/0/NeiGongName").text);
            Assert.Equal(1, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.Equal(1, Panel.m_NeiGongCtrl.selectedIndex);
            Assert.True(Panel.m_NeiGongCom.m_PassTip.visible);
            Assert.True(Wave.MoveState);
            Assert.Equal(1, Record.MapCount);
            // The stage played is closed: the doors on show are the next stage's.
            Assert.True(Record.MapList[0].isOver);

            // First map ids of stages 1 to 3; a stage's map falls within ten ids of it, e.g. stage
            // 2 gives 1031 to 1040.
            int[] stageStart = { 1021, 1031, 2001 };
            for (int stage = 1; stage <= 3; stage++)
            {
                Click("NeiGongCom/CancelBtn");
                Click("EntranceDoorCom/Door1");
                Assert.Equal(stage, Record.MapLevel);
                Assert.InRange(Record.MapProgress.mapId, stageStart[stage - 1], stageStart[stage - 1] + 9);
                EndMap();
            }
            // After the last stage the game-over page shows result 0; a death shows result 1.
            Assert.Equal(1, Panel.m_GameOverCtrl.selectedIndex);
            Assert.Equal(0, Panel.m_GameOverCom.m_ResultCtrl.selectedIndex);
            Assert.StartsWith("木剑 无|无 木剑", Panel.m_GameOverCom.m_InfoText.text);
            // The record is already back to a new run: no level, difficulty 1 and two fresh doors.
            Assert.Equal(-1, Record.MapLevel);
            Assert.Equal(1, Panel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex);
            Assert.Equal(2, Record.MapProgress.DoorEntrance.Count);
        }

        [Fact]
        public void ARageMonsterGivesAPrizeStateWhosePrizesAreTakenOnceOrTripledByAnAd()
        {
            EnterRun(3);
            // At the rage maximum, the next advance turns the incoming monster into a rage monster
            // and resets the count to 1.
            Record.MapProgress.KuangBaoZhi = GlobalGameComponent.Instance.commonConfig.MaxKBZ;
            // Row 3, the next to come on, is monster 2001 in column 0 with materials 2001 and 5013
            // beside it.
            Record.MapProgress.RowList[3] = new RowData { CardType = new() { 0, 2, 2 }, CardId = new() { 2001, 2001, 5013 } };
            Swipe(0, -100);
            // Slot 6 is column 0 of the back row, where the new row's monster lands.
            WJSSBlockCardEntity rage = Wave.CurrentCardArr[6];
            Assert.True(rage.CardData().KBState);
            Assert.Equal(1, rage.mainWaveLogic.card.m_KBCtrl.selectedIndex);
            Assert.Equal(1, Record.MapProgress.KuangBaoZhi);

            rage.GetComponent<WJSSMonsterCardComponent>().DamageCom.Dead();
            Assert.True(Wave.KBState);
            Wave.MoveDownTween();
            Wait(0.5f);
            // Slot 5 is column 2 of row 1, where the 5013 material sits after one more advance.
            WJSSMainWaveCardLogicComponent matCard = Wave.CurrentCardArr[5].mainWaveLogic;
            Assert.Equal(1, matCard.card.m_KBPrizeCtrl.selectedIndex);
            matCard.card.self.Click();
            Assert.Equal(1, Bag.GetMatLeftCount(5013));
            // Taking that one prize turns the prize display off on every card.
            Assert.All(Wave.CurrentCardArr, c => Assert.Equal(0, c.mainWaveLogic.card.m_KBPrizeCtrl.selectedIndex));

            // Entering the prize state again lets the ad button triple the 5013 prize: the 1
            // already held plus 3.
            Wave.GetInKBPrizeState();
            Wave.ShowAllKBPrize();
            Click("ADTipBtn");
            // The ad's own reward is ten more.
            Assert.Equal(1 + 3 + 10, Bag.GetMatLeftCount(5013));
        }

        [Fact]
        public void MarkedMonstersGiveBaiXiaoShengPointsThatBuyZhaoShiForMaterials()
        {
            EnterRun(1);
            Board((0, 2001), (2, 2001), (2, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001), (0, 2001));
            Assert.True(Panel.m_BXSBtn.Visible);
            Click("BXSBtn");
            Assert.Equal(1, Panel.m_BaiXiaoShengCtrl.selectedIndex);
            WJSSMatConfig option = WJSSBXSComponent.Instance.OptionList[0].config;
            Assert.Equal(WJSSSkillConfigCategory.Instance.Get(option.Data[0]).SkillName, Panel.m_BaiXiaoShengCom.m_Option1.m_title.text);
            Click("BaiXiaoShengCom/Option1");
            Assert.Contains("材料不足", Tip);

            // Only a monster marked before its death grants the point the button then shows.
            Card(0).BXSState = true;
            Wave.CurrentCardArr[0].GetComponent<WJSSMonsterCardComponent>().DamageCom.Dead();
            Assert.Equal("1", Panel.m_BXSBtn.m_title.text);
            // The tip is blanked so the next Contains sees a tip written by this click.
            Panel.m_TipText.text = "";
            Click("BaiXiaoShengCom/Option1");
            Assert.Contains("材料不足", Tip);
            Assert.Equal("1", Panel.m_BXSBtn.m_title.text);
            // Data[0] is the ZhaoShi bought, as the option's title shows; Data[1] and Data[3] are
            // material ids and Data[2] and Data[4] their counts.
            Bag.AddMat(option.Data[1], option.Data[2]);
            Bag.AddMat(option.Data[3], option.Data[4]);
            int had = Bag.GetLeftZhaoShiMatCount(option.Data[0]);
            Click("BaiXiaoShengCom/Option1");
            Assert.Equal(had + 1, Bag.GetLeftZhaoShiMatCount(option.Data[0]));
            // The first material falls to 0, so the price is exactly the amount given.
            Assert.Equal(0, Bag.GetMatLeftCount(option.Data[1]));
            Assert.Equal("0", Panel.m_BXSBtn.m_title.text);
            Assert.StartsWith("获得秘笈", Panel.m_PrizeTip.text);
        }

        [Fact]
        public void TheBagButtonListsTheMaterialsAndCancelClosesIt()
        {
            EnterRun();
            Bag.AddMat(5013, 2);
            Bag.AddMat(5001, 3);
            Click("BagBtn");
            Assert.Equal(1, Panel.m_BagCtrl.selectedIndex);
            // 5013 is listed but 5001 is not, so the bag page shows only some of the materials.
            Assert.Equal(new[] { "玉玲珑x2" }, Enumerable.Range(0, Panel.m_BagCom.m_BagList.numChildren).Select(i => Panel.m_BagCom.m_BagList.GetChildAt(i).asCom.GetChild("Desc").text));
            Click("BagCom/CancelBtn");
            Assert.Equal(0, Panel.m_BagCtrl.selectedIndex);
            Assert.Equal(0, Panel.m_BagCom.m_BagList.numChildren);
        }

        [Fact]
        public void HeroDeathShowsTheFailPageAndQuitStartsANewRun()
        {
            EnterRun();
            // HPBase 1 makes the hero die in the first fight; the 2 s wait (60 frames) lets that
            // fight run out.
            Board((0, 2011), (0, 2011), (0, 2011), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001));
            Hero.CardEntity.numCom[NumericType.HPBase] = 1;
            Swipe(0, -100, 2);
            Assert.Equal(1, Panel.m_GameOverCtrl.selectedIndex);
            Assert.Equal(1, Panel.m_GameOverCom.m_ResultCtrl.selectedIndex);
            Assert.StartsWith("木剑 无|无 木剑", Panel.m_GameOverCom.m_InfoText.text);
            Assert.Equal(0, Hero.CardEntity.numCom[NumericType.HP]);
            Assert.True(Record.MapProgress.isFail);

            // Quitting starts a new run: no level, the doors screen and HP back to 1000.
            Click("GameOverCom/QuitBtn");
            Assert.Equal(0, Panel.m_GameOverCtrl.selectedIndex);
            Assert.Equal(-1, Record.MapLevel);
            Assert.Equal(1, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.Equal(1000, Hero.CardEntity.numCom[NumericType.HP]);
        }

        [Fact]
        public void ARevivalAdGivesFullHPAndTheBattleGoesOn()
        {
            EnterRun();
            Board((0, 2011), (0, 2011), (0, 2011), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001));
            UnitConfigCategory.Instance.Get(2011).SkillBookRate = 0;
            Hero.CardEntity.numCom[NumericType.HPBase] = 1;
            Swipe(0, -100, 2);
            Click("GameOverCom/ADBtn");
            Assert.Equal(0, Panel.m_GameOverCtrl.selectedIndex);
            Assert.False(Record.MapProgress.isFail);
            // Three seconds let the fight end and the board move one row; HP 1000 - 6 is the full
            // HP from the ad less one strike back.
            Wait(3);
            Assert.Equal(1, Record.MapProgress.RowNodeIndex - 3);
            Assert.Equal(1000 - 6, Hero.CardEntity.numCom[NumericType.HP]);
        }

        [Fact]
        public void RestartAsksAndYesResetsTheRun()
        {
            EnterRun();
            // Moves the hero to column 0 so the reset can be seen putting it back in column 1.
            Swipe(-100, 0);
            Click("RestartBtn");
            Assert.Equal(1, Panel.m_RestartCtrl.selectedIndex);
            Assert.Equal("是否重开?", Panel.m_RestartCom.m_Question.text);
            // Answer2 keeps the run, so MapLevel stays 0; Answer1 below resets it.
            Click("RestartCom/Answer2");
            Assert.Equal(0, Panel.m_RestartCtrl.selectedIndex);
            Assert.Equal(0, Record.MapLevel);

            Click("RestartBtn");
            Click("RestartCom/Answer1");
            Assert.Equal(0, Panel.m_RestartCtrl.selectedIndex);
            Assert.Equal(-1, Record.MapLevel);
            Assert.Empty(Bag.bagData.EquipResCountDic);
            Assert.Equal(1, Hero.TargetPos);
            Assert.Equal(1, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.All(Wave.CurrentCardArr, Assert.Null);
        }

        [Fact]
        public void AQuitRunResumesOnTheSameBoardAndAFailedRunStartsAfresh()
        {
            EnterRun(1);
            // The right swipe leaves the hero in column 2 for the relaunch to restore.
            Swipe(100, 0);
            int[] board = Wave.CurrentCardArr.Select(c => c.CardData().ConfigId).ToArray();
            int mapId = Record.MapProgress.mapId;
            Restart();
            Assert.Equal(board, Wave.CurrentCardArr.Select(c => c.CardData().ConfigId));
            Assert.Equal(mapId, Record.MapProgress.mapId);
            Assert.Equal(2, Hero.TargetPos);
            Assert.Equal(0, Panel.m_EntranceDoorCtrl.selectedIndex);
            Assert.Equal(1, Panel.m_EntranceDoorCom.m_GameConfigCom.m_NanDuCtrl.selectedIndex);

            // A saved failure makes the next launch drop the run instead of resuming it.
            Record.MapProgress.isFail = true;
            GameRecordComponent.Instance.SaveGameRecord();
            Restart();
            Assert.Equal(-1, Record.MapProgress.mapId);
            Assert.Equal(-1, Record.MapLevel);
            Assert.Equal(1, Panel.m_EntranceDoorCtrl.selectedIndex);
        }

        [Fact]
        public void RowsFollowTheMapsPattern()
        {
            EnterRun();
            var rows = Wave.GenRowList(1011, 2001, 2011);
            CommonConfig common = GlobalGameComponent.Instance.commonConfig;
            Assert.Equal(11 * common.CardCountPerMonster, rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                Assert.Equal(3, rows[i].CardType.Count);
                // Rows 0, EquipRowCount, 2 x EquipRowCount and so on are all equipment, with ids
                // only from the map's EquipId list.
                if (i % common.EquipRowCount == 0)
                {
                    Assert.Equal(new[] { 1, 1, 1 }, rows[i].CardType);
                    Assert.Subset(WJSSMapConfigCategory.Instance.Get(1011).EquipId.ToHashSet(), rows[i].CardId.ToHashSet());
                    continue;
                }
                // Every other row has one or two monsters (type 0), materials (type 2) fill the
                // rest, and monster ids lie from 2001 to 2011.
                int monsters = rows[i].CardType.Count(t => t == 0);
                Assert.InRange(monsters, 1, 2);
                Assert.Equal(3 - monsters, rows[i].CardType.Count(t => t == 2));
                Assert.All(rows[i].CardId.Where((id, k) => rows[i].CardType[k] == 0), id => Assert.InRange(id, 2001, 2011));
            }
        }

        [Fact]
        public void DoorsOfferTwoLevelsOfTheNextStageAndAStageTakesOneLevel()
        {
            // Before any run the first group's levels are 1011 to 1013, split between LeftLevels
            // and LevelHistory.
            Assert.Equal(new[] { 1011, 1012, 1013 }, Record.MapList[0].LeftLevels.Concat(Record.MapList[0].LevelHistory).OrderBy(i => i));
            Assert.Equal(4, Record.MapList.Count);
            Assert.NotEqual(Record.MapProgress.DoorEntrance[0], Record.MapProgress.DoorEntrance[1]);
            // A new run's first doors are saved, and a restart shows them again.
            Assert.Contains($"\"DoorEntrance\":[{string.Join(",", Record.MapProgress.DoorEntrance)}]", File.ReadAllText(Path.Combine(Dir, "Record", "GameRecord.txt")));
            string doors = Find("EntranceDoorCom/Door1").text + Find("EntranceDoorCom/Door2").text;
            Restart();
            Assert.Equal(doors, Find("EntranceDoorCom/Door1").text + Find("EntranceDoorCom/Door2").text);
            EnterRun();
            EndMap();
            // After the first map the doors come from the second group's LeftLevels, and the first
            // group keeps two of its three levels.
            MapGroupData next = Record.MapList[1];
            string[] names = next.LeftLevels.Select(id => WJSSMapConfigCategory.Instance.Get(id).MapName).ToArray();
            Assert.Contains(Panel.m_EntranceDoorCom.m_Door1.self.text, names);
            Assert.Contains(Panel.m_EntranceDoorCom.m_Door2.self.text, names);
            Assert.NotEqual(Panel.m_EntranceDoorCom.m_Door1.self.text, Panel.m_EntranceDoorCom.m_Door2.self.text);
            Assert.Equal(2, Record.MapList[0].LeftLevels.Count);
        }
    }
}
