/*
 * Keeps the player's local save data as JSON files under persistentDataPath/Record: a global
 * record named by config row 1001, a flag record, a CD key history and a game record. Awake sets
 * the paths, then InitRecordDir must run before ReadRecord, because a changed clear flag deletes
 * the global record and makes ReadRecord rebuild the records as for a new player. The component
 * also spends and restores the credit line, holds the shared NumericComponent in numCom, and
 * pushes a summary row to LeanCloud every 180 seconds. Each Save method rewrites its whole file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DG.Tweening;
using LeanCloud;
using LeanCloud.Storage;
using LitJson;
using UnityEngine;

namespace ET
{
    public partial class GameRecordComponent : Entity
    {
        /// <summary>
        /// Set in Awake; other components reach the save data through this one reference.
        /// </summary>
        public static GameRecordComponent Instance;
        public NumericComponent numCom;
        public bool isNewPlayer;
        public string ResRecordPath;
        public string RecordFlagFilePath;
        public string CDKeyHistoryPath;
        public string GlobalRecordFile;
        public string GameRecordFile;
        public GlobalLocalRecord GlobalRecord;
        public RecordFlag FlagRecord;
        public WJSSGameRecord GameRecord;
        /// <summary>
        /// Daily ad cap from config, used as the starting TodayLeftADCount and as the denominator
        /// in LeftADCountDesc.
        /// </summary>
        public int maxADCount;

        public class AwakeSystem : AwakeSystem<GameRecordComponent>
        {
            public override void Awake(GameRecordComponent self)
            {
                GameRecordComponent.Instance = self;
                var common = CommonConfigCategory.Instance.Get(1001);
                self.GlobalRecordFile = common.GlobalRecordFile;
                self.maxADCount = common.LeftADCount;
                // The global record file name comes from config, so changing GlobalRecordFile
                // there points the game at another save file; the other three names are fixed.
                self.ResRecordPath = Application.persistentDataPath +  "/Record/"+  self.GlobalRecordFile + ".txt";
                self.RecordFlagFilePath =  Application.persistentDataPath + "/Record/RecordFlag.txt";
                self.CDKeyHistoryPath = Application.persistentDataPath + "/Record/CDKeyHistoryPath.txt";
                self.GameRecordFile = Application.persistentDataPath + "/Record/GameRecord.txt";
                self.InitRecordDir();
                self.ReadRecord();
                self.InitNumCom();
            }
        }

        public void ReadRecord()
        {
            var common = CommonConfigCategory.Instance.Get(1001);
            // The existence of the global record file alone decides whether the player counts as
            // new.
            if (File.Exists(ResRecordPath))
            {
                isNewPlayer = false;
                
                var json = FileHelper.ReadFile(ResRecordPath);
                GlobalRecord = JsonMapper.ToObject<GlobalLocalRecord>(json);

                var recordJson = FileHelper.ReadFile(GameRecordFile);
                Log.Debug("record:" + recordJson);
                GameRecord = JsonMapper.ToObject<WJSSGameRecord>(recordJson);
                // A run marked failed is replaced by a fresh game record from InitGameRecord, so
                // the lost run is not reloaded.
                if (GameRecord.MapProgress.isFail)
                {
                    InitGameRecord();
                    var nowJson = JsonHelper.ToJson(GlobalRecord);
                    File.WriteAllText(ResRecordPath, nowJson);
                }
            }
            else
            {
                // New player: credit starts at the config maximum, the ad count at maxADCount,
                // both sign-in lists empty, and a fresh game record is written to disk.
                isNewPlayer = true;
                GlobalRecord = new GlobalLocalRecord();
                GlobalRecord.FirstSignInDay = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                GlobalRecord.CreditLine = common.MaxCreditLine;
                GlobalRecord.SignInPrizeId = new List<int>();
                GlobalRecord.ADSignInPrizeId = new List<int>();

                GlobalRecord.TodayLeftADCount = maxADCount;
                InitGameRecord();
                SaveGameRecord();
            }

            // Both branches end by writing the global record, so a new player's file exists on the
            // next start.
            var globalJson = JsonHelper.ToJson(GlobalRecord);
            File.WriteAllText(ResRecordPath, globalJson);
        }

        /// <summary>
        /// Builds an empty record with its bag, map and hero collections allocated; mapId and
        /// MapLevel of -1 mean no map is in progress, and the hero starts at level 1 with five base
        /// attributes at 0. MapProgress.RowList is not allocated here.
        /// </summary>
        public void InitGameRecord()
        {
            GameRecord = new WJSSGameRecord();
            GameRecord.BagData = new BagData();
            GameRecord.BagData.MatResCountDic = new Dictionary<int, int>();
            GameRecord.BagData.ZhaoShiResCountDic = new Dictionary<int, int>();
            GameRecord.BagData.EquipResCountDic = new Dictionary<int, int>(); 
            GameRecord.BagData.NeiGongList = new List<SkillData>();

            GameRecord.MapProgress = new MapProgress();
            GameRecord.MapProgress.mapId = -1;
            GameRecord.MapProgress.KuangBaoZhi = 0;
            GameRecord.MapProgress.DoorEntrance = new List<int>();
            GameRecord.MapProgress.CardList = new List<CardData>();
            GameRecord.MapList = new List<MapGroupData>();
            GameRecord.HeroData = new HeroData();
            
            GameRecord.HeroData.HeroBaseProDict = new Dictionary<int, long>();
            GameRecord.HeroData.HeroBaseProDict.Add((int)NumericType.DamageBase, 0);
            GameRecord.HeroData.HeroBaseProDict.Add((int)NumericType.WuXingBase, 0);
            GameRecord.HeroData.HeroBaseProDict.Add((int)NumericType.GenGuBase, 0);
            GameRecord.HeroData.HeroBaseProDict.Add((int)NumericType.MaxHPBase, 0);
            GameRecord.HeroData.HeroBaseProDict.Add((int)NumericType.HPBase, 0);
            
            GameRecord.HeroData.LeftEquipList = new List<EquipComboData>();
            GameRecord.HeroData.CastWeaponList = new List<CastEquipData>();
            GameRecord.HeroData.Exp = 0;
            GameRecord.HeroData.Level = 1;
            GameRecord.HeroData.RightEquipList = new List<EquipComboData>();
            GameRecord.MapLevel = -1;
        }

        public string LeftADCountDesc()
        {
            // Formats the current left ad count over the cap: 3 left of a cap of 5 gives 3/5.
            return numCom[NumericType.TodayLeftADCount] + "/" + maxADCount;
        }

        public void SaveGlobalRecord()
        {
            var json = JsonHelper.ToJson(GlobalRecord);
            File.WriteAllText(ResRecordPath, json);
        }

        public void SaveFlagRecord()
        {
            var json = JsonHelper.ToJson(FlagRecord);
            File.WriteAllText(RecordFlagFilePath, json);
        }

        public void SaveGameRecord()
        {
            var json = JsonHelper.ToJson(GameRecord);
            File.WriteAllText(GameRecordFile, json);
        }

        public void InitRecordDir()
        {
            // Creates the directory before any file in it is written.
            var recordDir = Application.persistentDataPath + "/Record";
            if (!Directory.Exists(recordDir))
            {
                Directory.CreateDirectory(recordDir);
            }

            // A missing CD key history is written as an empty list so ReadCDKey has a file to
            // parse.
            if (!File.Exists(CDKeyHistoryPath))
            {
                var history = new CDKeyHistory() { history = new List<string>() };
                var json = JsonHelper.ToJson(history);
                File.WriteAllText(CDKeyHistoryPath, json);
            }

            var common = CommonConfigCategory.Instance.Get(1001);
            // On first start the flag record takes the current ClearRecordFlag with music on, so
            // no wipe follows; later starts load it from disk.
            if (!File.Exists(RecordFlagFilePath))
            {
                FlagRecord = new RecordFlag();
                FlagRecord.flag = common.ClearRecordFlag;
                FlagRecord.musicSwitch = true;
                var json = JsonHelper.ToJson(FlagRecord);
                File.WriteAllText(RecordFlagFilePath, json);
            }
            else
            {
                var json = File.ReadAllText(RecordFlagFilePath);
                FlagRecord = JsonHelper.FromJson<RecordFlag>(json);
            }


            // When config's ClearRecordFlag differs from the saved one, the global record file is
            // deleted and the new flag saved, so the wipe happens once per flag change: flag 3
            // saved and 4 in config deletes the file and stores 4.
            if (FlagRecord.flag != common.ClearRecordFlag)
            {
                File.Delete(ResRecordPath);

                FlagRecord.flag = common.ClearRecordFlag;
                var json = JsonHelper.ToJson(FlagRecord);
                File.WriteAllText(RecordFlagFilePath, json);
            }
        }

        /// <summary>
        /// Clears the run's progress, bag and map data in memory while keeping hero data and the
        /// global record; nothing is written here, so SaveGameRecord must be called to keep the
        /// result.
        /// </summary>
        public void ResetGameRecord()
        {
            WJSSBagComponentSystem.ClearBagData(WJSSBagComponent.Instance);
            GameRecord.GameTime = 0;
            GameRecord.KillCount = 0;
            GameRecord.GameDegree = 0;
            GameRecord.MapProgress.isFail = false;
            GameRecord.MapProgress.mapId = -1;
            GameRecord.MapProgress.KuangBaoZhi = 0;
            GameRecord.MapProgress.DoorEntrance.Clear();
            GameRecord.MapProgress.CardList.Clear();
            GameRecord.MapProgress.RowNodeIndex = 0;
            // RowList can be null because InitGameRecord does not allocate it.
            if (GameRecord.MapProgress.RowList != null)
            {
                GameRecord.MapProgress.RowList.Clear();
            }

            GameRecord.MapList.Clear();
            GameRecord.MapLevel = -1;
            GameRecord.MapCount = 0;
        }

        public CDKeyHistory ReadCDKey()
        {
            // Rereads and parses the history file on every call; the local named path holds the
            // file's JSON text.
            var path = File.ReadAllText(CDKeyHistoryPath);
            var h = JsonHelper.FromJson<CDKeyHistory>(path);
            return h;
        }

        public void SaveCDKey(CDKeyHistory h)
        {
            var json = JsonHelper.ToJson(h);
            File.WriteAllText(CDKeyHistoryPath, json);
        }

        public void LookADResetCredit(Action SuccessAction)
        {
            // Credit is restored only inside the reward callback: it goes back to the config
            // maximum, is saved, and then SuccessAction runs if one was given.
            CSJADComponentSystem.ShowRewardAd(CSJADComponent.Instance, () =>
            {
                var common = CommonConfigCategory.Instance.Get(1001);
                GlobalRecord.CreditLine = common.MaxCreditLine;
                SaveGlobalRecord();
                SuccessAction?.Invoke();
            });
        }

        public bool CheckEnoughCredit(int count)
        {
           return GlobalRecord.CreditLine >= count;
        }

        /// <summary>
        /// Spends credit only when enough remains and saves at once: credit 5 and count 3 leaves 2
        /// and returns true, count 6 returns false and changes nothing.
        /// </summary>
        public bool CheckAndCostCredit(int count)
        {
            if (GlobalRecord.CreditLine >= count)
            {
                GlobalRecord.CreditLine -= count;
                SaveGlobalRecord();
                return true;
            }

            return false;
        }
        
        public void InitNumCom()
        {
            // The watcher component is added before the NumericComponent that numCom then holds;
            // FUI_MainPanelComponent's Awake fetches this same NumericComponent.
            Game.Scene.AddComponent<NumericWatcherComponent>();
            numCom = Game.Scene.AddComponent<NumericComponent>();
        }

        public async ETTask CheckAccountInBlackList()
        {
            // Looks for a row in the LeanCloud AccountBlackList class whose TapId equals the
            // logged-in user's ObjectId; a row shows the black list panel with a quit button, no
            // row changes nothing. Needs a logged-in user and the main panel Instance.
            var query = new LCQuery<LCObject>("AccountBlackList");
            query.WhereEqualTo("TapId", TapSDKComponent.Instance.currentUser.ObjectId);
            var items = await query.First();
            
            if (items != null)
            {
                FUI_MainPanelComponent.Instance.mainPanel.m_BlackListCom.Visible = true;
                FUI_MainPanelComponent.Instance.mainPanel.m_BlackListCom.m_QuitBtn.self.onClick.Set(() => Application.Quit());
            }
        }

        public void StartSendLoop()
        {
            var start = 0;
            var end = 1;
            // The tween animates a throwaway int from 0 to 1 over 180 seconds and loops forever
            // (-1), acting only as a timer, so each completed loop uploads the record again. Each
            // call to this method starts another such loop.
            DOTween.To(() => start, x => start = x, end, 180)
                .SetLoops(-1).OnStepComplete(()=> UpdateGameRecord().Coroutine());
            
            // Uploads once right away instead of waiting for the first loop to finish.
            UpdateGameRecord().Coroutine();
        }

        public async ETTask UpdateGameRecord()
        {
            // Editor mode skips the upload entirely.
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
             }
            var query = new LCQuery<LCObject>("GameResRecord");
            query.WhereEqualTo("TapId", TapSDKComponent.Instance.currentUser.ObjectId);
            // Reuses the user's row found by TapId or creates a new one; its fields are
            // overwritten, then the row and GameNumLC are saved in that order.
            var row = await query.First();
            if (row == null)
            {
                row = new LCObject("GameResRecord");
            }

            row["TapId"] = TapSDKComponent.Instance.currentUser.ObjectId;
            row["nickname"] = TapSDKComponent.Instance.currentUser["nickname"];
            row["Level"] = WJSSHeroCardComponent.Instance.data.Level;
            row["LeftCount"] = WJSSHeroCardComponent.Instance.data.LeftEquipList.Count;
            await row.Save();
            await WJSSGameComponent.Instance.GameNumLC.Save();
        }
    }
}
