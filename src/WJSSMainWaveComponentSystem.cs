/*
 * Runs the main card board. It builds the stage groups of maps and the door choices into
 * GameRecordComponent's GameRecord, and generates each map's rows of card data into
 * MapProgress.RowList. It keeps the live cards in a 3×3 grid, CurrentCardArr, and feeds that grid
 * from RowList through the MapProgress.RowNodeIndex cursor. The usual order is: GenMapList, then
 * GenNextDoor and ShowEntranceDoor, then a door is chosen, then GetInNewMap generates the rows and
 * shows the first three. After that, each MoveDownTween advances the grid and ShowNextRow refills
 * its back row, until CheckMapEnd sends play back to GenNextDoor. SaveMainCard snapshots the grid
 * and hero into the record after each of these steps, and ShowCardFromRecord rebuilds the grid
 * from that snapshot.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

namespace ET
{

    public static partial class WJSSMainWaveComponentSystem
    {
        /// <summary>
        /// On creation this publishes the component as the shared WJSSMainWaveComponent.Instance,
        /// which later methods read directly. It also syncs the entrance door's difficulty selector
        /// to the saved GameDegree.
        /// </summary>
        public class AwakeSystem: AwakeSystem<WJSSMainWaveComponent>
        {
            public override void Awake(WJSSMainWaveComponent self)
            {
                WJSSMainWaveComponent.Instance = self;
                // Nine slots hold three rows of three columns, indexed RowIndex * 3 + ColumeIndex.
                // Row 0 (slots 0–2) is the front row read by CheckMapEnd and GetFaceCard.
                // ShowNextRow fills row 2 (slots 6–8).
                self.CurrentCardArr = new WJSSBlockCardEntity[9];
                FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex = GameRecordComponent.Instance.GameRecord.GameDegree;
                // The banner is requested only when the selector ends on degree 0. Its callback
                // reports the saved degree through GameDegreeCountSync.
                if (FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex == 0)
                {
                    CSJADComponentSystem.ShowBanner(CSJADComponent.Instance, () =>
                    {
                        WJSSGameComponentSystem.GameDegreeCountSync(WJSSGameComponent.Instance,GameRecordComponent.Instance.GameRecord.GameDegree);
                    });
                }
            }
        } 
        public static void GenMapList(this WJSSMainWaveComponent self)
        {
            // Regular stage groups start at 1011 and step by 10 (1011, 1021, 1031, …) until a
            // start id is missing from the map config. The event group from GenEventDoorInfo is
            // added last, so its MapList index equals the number of regular groups. Because
            // GenDoorInfo takes every consecutive id, a group with ten or more ids would run into
            // the next group's start id.
            int mapStartId = 1011;
            while (WJSSMapConfigCategory.Instance.Contain(mapStartId))
            {
                MapGroupData map = self.GenDoorInfo(mapStartId);
                mapStartId += 10;
                GameRecordComponent.Instance.GameRecord.MapList.Add(map);
            }

            MapGroupData eventDoor = self.GenEventDoorInfo();
            
            GameRecordComponent.Instance.GameRecord.MapList.Add(eventDoor);
        }

        public static void InitHero( this WJSSMainWaveComponent self)
        {
            // The hero is a child card entity with a hero component. The weapon combo is advanced
            // only when the saved hero has no left equipment.
            self.AddChild<WJSSBlockCardEntity>().AddComponent<WJSSHeroCardComponent>();
            if (GameRecordComponent.Instance.GameRecord.HeroData.LeftEquipList.Count == 0)
            {
                WJSSHeroCardComponentSystem.AdvanceWeaponCombo(WJSSHeroCardComponent.Instance);
            }
        }

        public static void InitHeroByRecord(this WJSSMainWaveComponent self)
        {
            // This is the load path: the hero component is built from the saved HeroData, and no
            // weapon-combo step is taken.
            self.AddChild<WJSSBlockCardEntity>()
                .AddComponent<WJSSHeroCardComponent, HeroData>(GameRecordComponent.Instance.GameRecord.HeroData);
        }

        //返回 true 表示进入下一关，返回 false 表示胜利了
        public static bool GenNextDoor(this WJSSMainWaveComponent self)
        {
            // Only the local level moves here; GameRecord.MapLevel is left unchanged and
            // GetInNewMap advances it. MapLevel -1 is the not-started case and offers doors from
            // MapList[0] without counting a map.
            int level = GameRecordComponent.Instance.GameRecord.MapLevel;
            MapGroupData map;
            if (level == -1)
            {
                level = 0;
                map = GameRecordComponent.Instance.GameRecord.MapList[0];
            }
            else
            {
                FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex = 0;
                // MapCount rises on every call except the not-started case. MonsterHPRate and
                // MonsterDamageRate index their config arrays with it, so those arrays must be
                // longer than the number of maps played.
                GameRecordComponent.Instance.GameRecord.MapCount++;
                map = GameRecordComponent.Instance.GameRecord.MapList[level];
                // Once a level of this stage has been played and it is not the last stage, the
                // stage is closed and the next stage's doors are offered.
                if (map.LevelHistory.Count>=1 && level<3)
                {
                    map.isOver = true;
                    level ++;
                    map = GameRecordComponent.Instance.GameRecord.MapList[level];
                    
                }
                else if(level ==3 && map.LeftLevels.Count == 2)
                {
                    // At level 3 the game counts as won once LeftLevels is down to two entries. No
                    // doors are added in that case.
                    WJSSGameComponentSystem.GameSuccess(WJSSGameComponent.Instance);
                    return false;
                }
            }

            
            // Two distinct positions in LeftLevels are stored, not map ids, so LeftLevels needs at
            // least two entries. For example, with LeftLevels [1011, 1012, 1013] and doors {2, 0},
            // DoorEntrance gains 2 and 0, which RefreshDoor turns back into 1013 and 1011.
            int[] doors = RandomHelper.RandomAreaNoRepeat(0, map.LeftLevels.Count, 2);
            GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance.Add(doors[0]);
            GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance.Add(doors[1]);
            return true;
        }
        
        
        public static void RefreshDoor(this WJSSMainWaveComponent self)
        {
            //检查并消耗玉玲珑
            if (!WJSSBagComponentSystem.CheckAndCostMat(WJSSBagComponent.Instance, 5013, 1))
            {
                // If the material cost fails, only the tip is shown. Doors, record and save are
                // left as they were.
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "缺少玉玲珑");
                return;
            }
            
            MapGroupData map;
            // This picks the group whose doors are on offer, mirroring GenNextDoor's advance.
            // MapLevel 1 reads MapList[2], and MapLevel 3 stays on MapList[3]. At -1 it reads
            // MapList[0].
            if (GameRecordComponent.Instance.GameRecord.MapLevel < 3)
            {
                map = GameRecordComponent.Instance.GameRecord.MapList[GameRecordComponent.Instance.GameRecord.MapLevel+1];
            }
            else
            {
                map = GameRecordComponent.Instance.GameRecord.MapList[GameRecordComponent.Instance.GameRecord.MapLevel];
            }
            int[] doors = RandomHelper.RandomAreaNoRepeat(0, map.LeftLevels.Count, 2);
            WJSSMapConfig map1 = WJSSMapConfigCategory.Instance.Get(map.LeftLevels[doors[0]]);
            WJSSMapConfig map2 = WJSSMapConfigCategory.Instance.Get(map.LeftLevels[doors[1]]);
            // The first two entries are overwritten in place, so DoorEntrance must already hold
            // two entries from GenNextDoor.
            GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance[0] = doors[0];
            GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance[1] = doors[1];
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_Door1.self.text = map1.MapName;
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_Door2.self.text = map2.MapName;
            // The save happens only after the material has been spent and both door labels
            // updated, so the stored doors match what is shown.
            GameRecordComponent.Instance.SaveGameRecord();
        }

        public static MapGroupData GenDoorInfo(this WJSSMainWaveComponent self, int startIndex)
        {
            MapGroupData map = new MapGroupData();
            map.LevelHistory = new List<int>();
            map.LeftLevels = new List<int>();
            // This collects consecutive config ids from startIndex and stops at the first gap. If
            // 1011–1013 exist and 1014 does not, LeftLevels becomes [1011, 1012, 1013].
            // LevelHistory starts empty.
            while (WJSSMapConfigCategory.Instance.Contain(startIndex))
            {
                map.LeftLevels.Add(startIndex);
                startIndex++;
            }
            return map;
        }

        public static MapGroupData GenEventDoorInfo(this WJSSMainWaveComponent self)
        {
            MapGroupData map = new MapGroupData();
            map.LevelHistory = new List<int>();
            map.LeftLevels = new List<int>();
            // The event group is built the same way as GenDoorInfo, from the fixed start 2001
            // upward.
            int mapStartId = 2001;
            while (WJSSMapConfigCategory.Instance.Contain(mapStartId))
            {
                map.LeftLevels.Add(mapStartId);
                mapStartId ++;
            }
            
            return map;
        }
        

        public static void StartHMove(this WJSSMainWaveComponent self, int dir)
        {
            //水平移动会改变当前纵向列，所以先要加个单次移动中锁
            if (self.MoveState)
            {
                // The lock blocks a second move while one is running. In this code it is cleared
                // by MoveDownTween's OnComplete and by ResetGame.
                return;
            }

            self.MoveState = true;
            WJSSHeroCardComponentSystem.HorizontalMove(WJSSHeroCardComponent.Instance, dir);
        }
        
        public static void StartVMove(this WJSSMainWaveComponent self, int dir)
        {
            // One move at a time, as in StartHMove.
            if (self.MoveState)
            {
                // This uses the same MoveState lock as StartHMove, so horizontal and vertical
                // moves also block each other.
                return;
            }

            self.MoveState = true;
            WJSSHeroCardComponentSystem.VerticalMove(WJSSHeroCardComponent.Instance, dir);
        }

        public static bool CheckMapEnd(this WJSSMainWaveComponent self)
        {
            // Slot 0 must hold a card. With 33 rows in RowList, lastRow is 32, so the map ends
            // when the front card's ProgressRowIndex reaches 32.
            int currentProgress = WJSSBlockCardEntitySystem.CardData(self.CurrentCardArr[0]).ProgressRowIndex;
            int lastRow = GameRecordComponent.Instance.GameRecord.MapProgress.RowList.Count-1;
            if (currentProgress == lastRow)
            {
                return true;
            }

            return false;
        }

        //推进卡牌
        public static void MoveDownTween(this WJSSMainWaveComponent self)
        {
            
            // This runs once per advance. It resets the ad button effect, adds 1 to the KuangBao
            // value, grants hero experience and resets the battle cache, and only then checks
            // whether the map has ended.
            FUI_MainPanelComponent.Instance.mainPanel.m_ADBtnEffect.Stop();
            FUI_MainPanelComponent.Instance.mainPanel.m_ResetADPosEffect.Play();
            
            WJSSKuangBaoComponentSystem.AddKBZ(WJSSKuangBaoComponent.Instance,1);
            
            if (self.KBInit)
            {
                // KBInit ends false either way. ShowAllKBPrize sets it true again when a prize is
                // shown.
                self.KBInit = false;
            }
            
            // The front card decides the experience: 2 if it came from a MiShi row, otherwise 1.
            WJSSHeroCardComponentSystem.AddExp(WJSSHeroCardComponent.Instance, WJSSBlockCardEntitySystem.CardData(self.CurrentCardArr[0]).IsMiShi? 2:1);
            
            //重置战斗信息
            WJSSBattleInfoComponentSystem.ResetCacheState(WJSSBattleInfoComponent.Instance);
            if (self.CheckMapEnd())
            {
                // At map end only the front row's cards are advanced, and the rows behind are not
                // moved.
                for(int i =0;i<3;i ++)
                {
                    if (self.CurrentCardArr[i] != null)
                    {
                        WJSSBlockCardEntitySystem.NextPos(self.CurrentCardArr[i]);
                    }
                }
                // Dropping KBState here means a pending KuangBao prize is not shown when the map
                // ends.
                self.KBState = false;
                // mapId -1 marks that no map is active while the player is at the doors.
                GameRecordComponent.Instance.GameRecord.MapProgress.mapId = -1;
                bool hasNextDoor = self.GenNextDoor();
                if (hasNextDoor)
                {
                    self.ShowEntranceDoor();
                    FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCom.m_PassTip.visible = true;
                    WJSSHeroCardComponentSystem.RefreshNeiGongBagUI(WJSSHeroCardComponent.Instance);
                    // When doors are shown at MapLevel 3, the hero's skills and GenGu/WuXing
                    // values are reported. RightEquipList is read with the same index as
                    // LeftEquipList, so it must be at least as long.
                    if (GameRecordComponent.Instance.GameRecord.MapLevel == 3)
                    {
                        for (int i = 0; i < WJSSHeroCardComponent.Instance.data.LeftEquipList.Count; i++)
                        {
                            if (WJSSHeroCardComponent.Instance.data.LeftEquipList[i].skill != null)
                            {
                                int leftSkillId = WJSSHeroCardComponent.Instance.data.LeftEquipList[i].skill.ConfigId;
                                WJSSGameComponentSystem.SkillCountSync(WJSSGameComponent.Instance, leftSkillId);
                            }
                            if (WJSSHeroCardComponent.Instance.data.RightEquipList[i].skill != null)
                            {
                                int rightSkillId = WJSSHeroCardComponent.Instance.data.RightEquipList[i].skill.ConfigId;
                                WJSSGameComponentSystem.SkillCountSync(WJSSGameComponent.Instance, rightSkillId);
                            }
                        }
                        int genGu = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
                        int wuXing = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
                        WJSSGameComponentSystem.WXGGCountSync(WJSSGameComponent.Instance, genGu, wuXing);
                    }
                }

                // This path returns without a tween, so the state is saved here rather than in
                // OnComplete.
                SaveMainCard(self);
                return;
            }
            
            // In a normal advance every occupied slot moves on before the tween starts, and the
            // tween only animates the step.
            for(int i =0;i<self.CurrentCardArr.Length;i ++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    WJSSBlockCardEntitySystem.NextPos(self.CurrentCardArr[i]);
                }
            }
            
            // The tweened int is only a carrier from 0 to 1 over 0.21 seconds. The cards read the
            // tween's ElapsedPercentage instead.
            int start = 0;
            int end = 1;
            //卡牌移动
            self.CardMoveTween = DOTween.To(() => { return start;}, x => start = x, end, 0.21f)
                .OnUpdate(()=>
                {
                    // Each frame passes the same fraction (0 to 1) to MovePct for every occupied
                    // slot.
                    float pct = self.CardMoveTween.ElapsedPercentage();

                    for (int i = 0; i < self.CurrentCardArr.Length; i++)
                    {
                        if(self.CurrentCardArr[i]!=null)
                        {
                            WJSSBlockCardEntitySystem.MovePct(self.CurrentCardArr[i], pct);
                        }
                    }

                })
                .OnComplete(()=>
                {
                    // The order matters. The back row is generated first, then a pending KuangBao
                    // prize is shown on the full grid, then the state is saved, and only then is
                    // the move lock released.
                    self.ShowNextRow();
                    self.ShowAllKBPrize();
                    //刚推进完整可以存了
                    SaveMainCard(self);
                    self.MoveState = false;
                });
        }

        //回收所有牌
        private static void ClearCardCache(this WJSSMainWaveComponent self)
        {
            // Each occupied slot's card data is cleared through its mainWaveLogic. The array
            // references themselves are left in place.
            for (int i = 0; i < self.CurrentCardArr.Length; i++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    self.CurrentCardArr[i].mainWaveLogic.ClearCardData();
                }
            }
        }
        
        //没航线了
        public static void GetInNextDoor(this WJSSMainWaveComponent self)
        {
            // This leaves the current map without its cards. It marks no active map, then offers
            // the next doors and saves. GenNextDoor's result is not checked here.
            self.ClearCardCache();
            GameRecordComponent.Instance.GameRecord.MapProgress.mapId = -1;
            self.GenNextDoor();
            self.ShowEntranceDoor();
            SaveMainCard(self);
        }

        //进入新地图
        private static void GetInNewMap(this WJSSMainWaveComponent self)
        {
            // This advances MapLevel and caps it at 3: -1→0, 0→1, 1→2, 2→3, 3→3.
            if (GameRecordComponent.Instance.GameRecord.MapLevel > 1)
            {
                GameRecordComponent.Instance.GameRecord.MapLevel = 3;
            }
            else
            {
                GameRecordComponent.Instance.GameRecord.MapLevel++;
            }

            // The difficulty comes from the door panel's NanDuCtrl. A degree above 0 shows the BXS
            // button, and above 1 also shows the WQK button.
            GameRecordComponent.Instance.GameRecord.GameDegree = FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_GameConfigCom.m_NanDuCtrl.selectedIndex;
            WJSSBXSComponent.Instance.BXSBtn.Visible = GameRecordComponent.Instance.GameRecord.GameDegree > 0;
            FUI_MainPanelComponent.Instance.mainPanel.m_WQKBtn.Visible = GameRecordComponent.Instance.GameRecord.GameDegree > 1;
            FUI_MainPanelComponent.Instance.mainPanel.m_Degree.text = CommonValue.GameDegree[GameRecordComponent.Instance.GameRecord.GameDegree];
            
            MapGroupData map = self.GetCurrentMap();
            // The map entered is the last id in the current group's LevelHistory, so that list
            // must not be empty. It is filled elsewhere when a door is taken.
            int mapId = map.LevelHistory[map.LevelHistory.Count - 1];
            GameRecordComponent.Instance.GameRecord.MapProgress.mapId = mapId;
            GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex = 0;
            self.currentMap = WJSSMapConfigCategory.Instance.Get(mapId);
            self.MonsterNameArr = self.currentMap.Monster.Split('|');
            self.MatNameArr = self.currentMap.MatName.Split('|');
            // Materials 5001 and 5002 are per map, so both are emptied and their labels reset to
            // zero. MatName must split into at least two names.
            WJSSBagComponentSystem.ClearMat(WJSSBagComponent.Instance, 5001);
            WJSSBagComponentSystem.ClearMat(WJSSBagComponent.Instance, 5002);
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat1Count.text = WJSSMainWaveComponent.Instance.MatNameArr[0] + " x 0";
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat2Count.text = WJSSMainWaveComponent.Instance.MatNameArr[1] + " x 0";
            // RowNodeIndex was set to 0 above, so the freshly generated rows are read from the
            // start.
            GameRecordComponent.Instance.GameRecord.MapProgress.RowList = self.GenRowList(mapId, 2001, 2011);
            
            // This fills grid rows 0–2 from RowList rows 0–2 and leaves RowNodeIndex at 3.
            self.ShowCardFrom1Row(3);
            SaveMainCard(self);
            WJSSBXSComponentSystem.ChangeCostMat(WJSSBXSComponent.Instance);
        }

        public static void GetInKBPrizeState(this WJSSMainWaveComponent self)
        {
            // This arms a prize for the next completed advance, where ShowAllKBPrize consumes it.
            self.KBState = true;
            self.KBInit = false;
        }

        public static void ShowAllKBPrize(this WJSSMainWaveComponent self)
        {
            // KBState is consumed here, so the prize is shown once per arming.
            if (!self.KBState)
            {
                return;
            }

            self.KBState = false;
            
            for (int i = 0; i < self.CurrentCardArr.Length; i ++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    self.CurrentCardArr[i].mainWaveLogic.ActiveKBTip();
                }
            }
            
            FUI_MainPanelComponent.Instance.mainPanel.m_ADBtnEffect.Stop();
            // Stopping before playing restarts the button effect from the start even if it was
            // already running.
            FUI_MainPanelComponent.Instance.mainPanel.m_ADBtnEffect.Play();
            
            FUI_MainPanelComponent.Instance.mainPanel.m_ADTipBtn.m_title.text = "三倍奖励全拿";
            // The reward-ad callback grants every card's KuangBao prize at ×3, then hides the
            // prizes and saves. Set leaves only this handler on the button.
            FUI_MainPanelComponent.Instance.mainPanel.m_ADTipBtn.self.onClick.Set(() =>
            {
                CSJADComponentSystem.ShowRewardAd(CSJADComponent.Instance,()=>
                {
                    self.GetAllKBPrizeAD();
                    self.HideAllKBPrize();
                    GameRecordComponent.Instance.SaveGameRecord();
                });
            });
            
            self.KBInit = true;
        }

        public static void GetAllKBPrizeAD(this WJSSMainWaveComponent self)
        {
            for (int i = 0; i < self.CurrentCardArr.Length; i ++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    // Each occupied slot's card is given its KuangBao prize with a multiplier of
                    // 3.
                    self.CurrentCardArr[i].mainWaveLogic.GetKBPrizeDirectly(3);
                }
            }
        }

        public static void HideAllKBPrize(this WJSSMainWaveComponent self)
        {
            FUI_MainPanelComponent.Instance.mainPanel.m_ResetADPosEffect.Play();
            // Removing the handler stops a later click from granting the prize again.
            FUI_MainPanelComponent.Instance.mainPanel.m_ADTipBtn.self.onClick.Clear();
            for (int i = 0; i < self.CurrentCardArr.Length; i ++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    self.CurrentCardArr[i].mainWaveLogic.ClearKBPrizeFunc();
                }
            }
        }

        public static void RefreshMatCount(this WJSSMainWaveComponent self)
        {
            // MatNameArr is set only once a map is entered or loaded, so before that there are no
            // labels to fill.
            if (WJSSMainWaveComponent.Instance.MatNameArr == null)
            {
                return;
            }
            int mat1Count = WJSSBagComponentSystem.GetMatLeftCount(WJSSBagComponent.Instance, 5001);
            int mat2Count = WJSSBagComponentSystem.GetMatLeftCount(WJSSBagComponent.Instance, 5002);
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat1Count.text = WJSSMainWaveComponent.Instance.MatNameArr[0] + " x " + mat1Count.ToString();
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat2Count.text = WJSSMainWaveComponent.Instance.MatNameArr[1] + " x " + mat2Count.ToString();

        }

        public static void RestartInit(this WJSSMainWaveComponent self)
        {
            FUI_MainPanelComponent.Instance.mainPanel.m_RestartCom.m_Question.text = "是否重开?";
            FUI_MainPanelComponent.Instance.mainPanel.m_RestartCom.m_Answer1.m_title.text = "确定";
            FUI_MainPanelComponent.Instance.mainPanel.m_RestartCom.m_Answer2.m_title.text = "取消";
            // Confirm resets the game and closes the dialog through RestartCtrl index 0. Cancel
            // only closes it.
            FUI_MainPanelComponent.Instance.mainPanel.m_RestartCom.m_Answer1.self.onClick.Set(() =>
            {
                WJSSMainWaveComponent.Instance.ResetGame();
                FUI_MainPanelComponent.Instance.mainPanel.m_RestartCtrl.selectedIndex = 0;
            });
            FUI_MainPanelComponent.Instance.mainPanel.m_RestartCom.m_Answer2.self.onClick.Set(() =>
            {
                FUI_MainPanelComponent.Instance.mainPanel.m_RestartCtrl.selectedIndex = 0;
            });
        }

        public static void InsertMap(this WJSSMainWaveComponent self,int mapId)
        {
            // Rows are generated for MapProgress.mapId through InsertRows with the fixed range
            // 2001–2011.
            self.InsertRows(2001, 2011);
        }

        public static void InsertRows( this WJSSMainWaveComponent self,int startConfigId,int maxId)
        {
            List<RowData> rows =  self.GenRowList(GameRecordComponent.Instance.GameRecord.MapProgress.mapId,startConfigId,maxId);
            int index = GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex;
            // The rows go in at RowNodeIndex, so they are shown next, ahead of the rest of the
            // current map.
            GameRecordComponent.Instance.GameRecord.MapProgress.RowList.InsertRange(index, rows);
        }

        public static void InsertMiShiRow(this WJSSMainWaveComponent self)
        {
            // GenMiShiRows returns five rows. For example, if grid rows 1 and 2 are both empty,
            // rows[0] and rows[1] fill them at once and addNum is 2. All five rows are then
            // inserted at RowNodeIndex, and the cursor moves past the two already shown so the
            // next row fed is rows[2].
            List<RowData> rows =  self.GenMiShiRows();
            int addNum = 0;
            // Only the rows 1 and 2 that are empty are filled straight away, from the MiShi rows in
            // order. Each filled row is counted so that RowNodeIndex can skip the rows already
            // shown.
            for(int i = 1;i<3;i++)
            {
                // A grid row counts as empty when its column-0 slot (index 3 or 6) holds no card.
                if (self.CurrentCardArr[i *3] == null)
                {
                    RowData row = rows[addNum];
                    for(int colum = 0;colum<3;colum ++)
                    {
                        CardData data = new CardData();
                        data.CardType = row.CardType[colum];
                        data.ConfigId = row.CardId[colum];
                        data.RowIndex = i;
                        data.ColumeIndex = colum;
                        data.IsMiShi = row.IsMiShi;
                        // The progress index counts from the front card, so slot 0 must hold a
                        // card.
                        data.ProgressRowIndex = WJSSBlockCardEntitySystem.CardData(self.CurrentCardArr[0]).ProgressRowIndex + i;
                        data.BXSState = self.BXSResult();
                        self.GenCard(data);
                    }

                    addNum++;
                }
            }

            int index = GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex;
            if (index == GameRecordComponent.Instance.GameRecord.MapProgress.RowList.Count)
            {
                GameRecordComponent.Instance.GameRecord.MapProgress.RowList.AddRange(rows);
            }
            else
            {
                GameRecordComponent.Instance.GameRecord.MapProgress.RowList.InsertRange(index, rows);
            }
            // Moving the cursor by addNum keeps it pointing at the first inserted row not yet on
            // the grid.
            GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex += addNum;
            SaveMainCard(self);
        }

        public static List<RowData> GenMiShiRows(this WJSSMainWaveComponent self)
        {
            List<RowData> rowDatas = new List<RowData>();
            for (int i = 0; i < 3; i++)
            {
                // Three rows come first. Each has one type-2 card in a random column and type-0
                // cards in the other two.
                int mapCardColum = RandomHelper.RandomNumber(0, 3);
                RowData rowData = new RowData();
                rowData.CardType = new List<int>();
                rowData.CardId = new List<int>();
                rowData.IsMiShi = true;
                for (int j = 0; j < 3; j++)
                {
                    if (j == mapCardColum)
                    {
                        rowData.CardType.Add(2);
                        int mapCardId = RandomHelper.RandomNumber(7,12);
                        int mapIsHp = RandomHelper.RandomNumber(0, 2);
                        // A type-2 id is the drawn value plus 2000 or plus 2020. A draw of 9 gives
                        // 2009 or 2029.
                        rowData.CardId.Add(mapIsHp == 0? mapCardId+2000:mapCardId+2020);
                    }
                    else
                    {
                        rowData.CardType.Add(0);
                        int mapCardId = RandomHelper.RandomNumber(2006, 2012);
                        rowData.CardId.Add(mapCardId);
                    }

                }

                rowDatas.Add(rowData);
            }
            
            int index = RandomHelper.RandomNumber(0, 5);
            RowData extraRow = new RowData();
            extraRow.CardType = new List<int>();
            extraRow.CardId = new List<int>();
            extraRow.IsMiShi = true;

            //Random HP Card
            int randomHPColum = RandomHelper.RandomNumber(0, 3);
            for (int i = 0; i < 3; i++)
            {
                if(i == randomHPColum)
                {
                    extraRow.CardType.Add(0);
                    int mapCardId = RandomHelper.RandomNumber(2006, 2012);
                    extraRow.CardId.Add(mapCardId);
                }
                else 
                {
                    extraRow.CardType.Add(2);
                    int mapCardId = RandomHelper.RandomNumber(7, 12);
                    int mapIsHp = RandomHelper.RandomNumber(0, 2);
                    extraRow.CardId.Add(mapIsHp == 0 ? mapCardId + 2000 : mapCardId + 2020);
                }
                
            }
            // The extra row reverses the pattern: one type-0 card and two type-2 cards. The list
            // holds three rows at this point and Insert cannot go past its count, so index 4
            // appends. Smaller values insert in front of that position.
            if (index == 4)
            {
                rowDatas.Add(extraRow);
            }
            else
            {
                rowDatas.Insert(index,extraRow);
            }

            //Add Equip Rows 
            RowData rowDataEquip = new RowData();
            rowDataEquip.CardType = new List<int>();
            rowDataEquip.CardId = new List<int>();
            rowDataEquip.IsMiShi = true;
            bool getJP = false;
            for (int i=0;i<3;i++)
            {
                rowDataEquip.CardType.Add(1);
                // Each equip card has its own JP draw, but getJP allows at most one JP equip per
                // row. Ids come from self.currentMap, so a map must have been entered or loaded.
                if (RandomHelper.RandomNumber(0, GlobalGameComponent.Instance.commonConfig.JPEquipPct) == 0 && !getJP)
                {
                    getJP = true;
                    int mapCardId = RandomHelper.RandomNumber(0, self.currentMap.JPEquipId.Length);
                    rowDataEquip.CardId.Add(self.currentMap.JPEquipId[mapCardId]);
                }
                else
                {
                    int mapCardId = RandomHelper.RandomNumber(0, self.currentMap.EquipId.Length);
                    rowDataEquip.CardId.Add(self.currentMap.EquipId[mapCardId]);
                }
                
            }
            
            rowDatas.Add(rowDataEquip);

            return rowDatas;    
        }
        
        public static List<RowData> GenRowList(this WJSSMainWaveComponent self,int mapId,int startConfigId,int maxId)
        {
            // All row shape parameters come from commonConfig. Monster and material ids are
            // offsets from startConfigId and are capped at maxId.
            int upLevelNum =  GlobalGameComponent.Instance.commonConfig.LevelUpCount;
            int doubleNum = GlobalGameComponent.Instance.commonConfig.DoubleCount;
            int countPerMonster = GlobalGameComponent.Instance.commonConfig.CardCountPerMonster;
            int levelOffset = GlobalGameComponent.Instance.commonConfig.LevelOffset;
            List<int> equipIdPool = new List<int>();
            WJSSMapConfig map = WJSSMapConfigCategory.Instance.Get(mapId);
            // The pool holds each map equip id CountWeight times. Weights 3 and 1 give [a, a, a,
            // b].
            for (int i = 0; i < map.EquipId.Length; i++)
            {
                WJSSEquipConfig equipConfig = WJSSEquipConfigCategory.Instance.Get(map.EquipId[i]);
                for (int j = 0; j < equipConfig.CountWeight; j++)
                {
                    equipIdPool.Add(map.EquipId[i]);
                }
            }
            
            List<RowData> rowDatas = new List<RowData>();
            int cursor = 0;
            do
            {
                // Each monster group of countPerMonster rows picks upLevelNum rows that get a
                // higher-level monster and doubleNum rows that get the double layout. Both are
                // chosen without repeats from 0..countPerMonster-1.
                int[] levelUp = RandomHelper.RandomAreaNoRepeat(0,countPerMonster, upLevelNum);
                int[] doubleAtk = RandomHelper.RandomAreaNoRepeat(0,countPerMonster, doubleNum);
                for (int j = 0;j< countPerMonster;j++)
                {
                    RowData rowData = new RowData();
                    rowData.CardType = new List<int>();
                    rowData.CardId = new List<int>();
                    // The test uses the row's position across the whole list. With 5 rows per
                    // group and an EquipRowCount of 4, rows 0, 4, 8 and so on are equip rows, so
                    // the first row is always one.
                    if ((cursor *countPerMonster + j) % GlobalGameComponent.Instance.commonConfig.EquipRowCount == 0)
                    {
                        rowData.RowType = 2;
                        // Three distinct pool positions are drawn, so the pool must hold at least
                        // three entries each time an equip row comes up.
                        int[] equipIndex = RandomHelper.RandomAreaNoRepeat(0,equipIdPool.Count, 3);
                        int[] equipIds =new int[3];
                        for (int k = 0; k < 3; k++)
                        {
                            rowData.CardType.Add(1);
                            equipIds[k] = equipIdPool[equipIndex[k]];
                            rowData.CardId.Add(equipIds[k]);
                        }

                        for (int k = 0; k < 3; k++)
                        {
                            // Remove takes out one copy of each chosen id, which lowers its weight
                            // for later equip rows.
                            equipIdPool.Remove(equipIds[k]);
                        }
                        rowDatas.Add(rowData);
                    }
                    else
                    {

                        // The row number j inside the group decides whether this row is a double
                        // row and whether it is levelled up.
                        int doubleIndex = Array.IndexOf(doubleAtk, j);
                        int levelUpIndex = Array.IndexOf(levelUp, j);
                        //判断是否双倍伤害
                        if (doubleIndex == -1)
                        {
                            //判断是否升级
                            int mapCardColum = RandomHelper.RandomNumber(0, 3);
                            for (int k = 0; k < 3; k++)
                            {
                                if (mapCardColum == k)
                                {
                                    if (levelUpIndex == -1)
                                    {
                                        // The base monster is startConfigId + cursor, capped at
                                        // maxId. With startConfigId 2001 and cursor 3, it is 2004.
                                        int lastMonster = startConfigId + cursor;
                                        if (lastMonster > maxId)
                                        {
                                            lastMonster = maxId;
                                        }

                                        rowData.CardType.Add(0);
                                        rowData.CardId.Add(lastMonster);
                                    }
                                    else
                                    {
                                        
                                        // A levelled-up monster adds a random offset from
                                        // RandomNumber(1, levelOffset) and is capped at maxId.
                                        int up = RandomHelper.RandomNumber(1, levelOffset);
                                        int upMonster = startConfigId + cursor + up;
                                        if (upMonster > maxId)
                                        {
                                            upMonster = maxId;
                                        }
                                        
                                     
                                        rowData.CardType.Add(0);
                                        rowData.CardId.Add(upMonster);
                                    }
                                }
                                else
                                {
                                    rowData.CardType.Add(2);
                                    int materialType = RandomHelper.RandomNumber(0, 2);
                                    // A material id is the group's id plus 0 or plus 20. Cursor 3
                                    // from 2001 gives 2004 or 2024.
                                    int materialId = startConfigId + cursor + materialType * 20;
                                    rowData.CardId.Add(materialId);
                                }
                            }
                        }
                        else
                        {
                            //双倍卡
                            int mapCardColum = RandomHelper.RandomNumber(0, 3);
                            // A double row has one material and two monsters. When levelled up,
                            // the two monsters take the two distinct offsets in turn, each capped
                            // at maxId.
                            int[] upOffset = RandomHelper.RandomAreaNoRepeat(0, levelOffset, 2);
                            int upOffsetIndex = 0;
                            for (int k = 0; k < 3; k++)
                            {
                                if (mapCardColum == k)
                                {
                                    rowData.CardType.Add(2);
                                    int materialType = RandomHelper.RandomNumber(0, 2);
                                    int materialId = startConfigId + cursor + materialType * 20;
                                    rowData.CardId.Add(materialId);
                                }
                                else if(levelUpIndex == -1)
                                {
                                    rowData.CardType.Add(0);
                                    rowData.CardId.Add(startConfigId + cursor);
                                }
                                else
                                {
                                    int upMonster = startConfigId + cursor + upOffset[upOffsetIndex];
                                    if (upMonster > maxId)
                                    {
                                        upMonster = maxId;
                                    }
                                        
                                     
                                    rowData.CardType.Add(0);
                                    rowData.CardId.Add(upMonster);
                                    upOffsetIndex ++;
                                }
                                
                            }
                           
                        }
                        rowDatas.Add(rowData);
                    }
                }
                // Each group uses the next monster id. With the range 2001–2011 the loop runs for
                // cursor 0 to 10, giving 11 groups of countPerMonster rows.
                cursor++;
            } while (startConfigId+cursor <= maxId);

            return rowDatas;
        }

        
        public static void ShowCardFrom1Row(this WJSSMainWaveComponent self,int RowCount)
        {
            // This copies RowCount rows starting at RowNodeIndex into grid rows 0 upward and then
            // advances the cursor by RowCount. RowList must hold that many rows past the cursor.
            int RowStart = GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex;
            for (int i = 0; i < RowCount; i++)
            {
                RowData rowData = GameRecordComponent.Instance.GameRecord.MapProgress.RowList[RowStart+i];
                for (int j = 0; j < 3; j++)
                {
                    CardData data = new CardData();
                    data.CardType = rowData.CardType[j];
                    data.ConfigId = rowData.CardId[j];
                    data.RowIndex = i;
                    data.ColumeIndex = j;
                    data.ProgressRowIndex = RowStart + i;
                    data.BXSState = self.BXSResult();
                    self.GenCard(data);
                }
            }

            GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex += RowCount;
        }

        public static void ShowCardFromRecord(this WJSSMainWaveComponent self)
        {
            FUI_MainPanelComponent.Instance.mainPanel.m_Degree.text = CommonValue.GameDegree[GameRecordComponent.Instance.GameRecord.GameDegree];
            // This is the load path. The map, its names and the material counts are restored from
            // the record, and each saved CardData is rebuilt at its own RowIndex and ColumeIndex.
            // RowList is not regenerated.
            self.currentMap = WJSSMapConfigCategory.Instance.Get(GameRecordComponent.Instance.GameRecord.MapProgress.mapId);
            self.MonsterNameArr = self.currentMap.Monster.Split('|');
            self.MatNameArr = self.currentMap.MatName.Split('|');
            int mat1Count = WJSSBagComponentSystem.GetMatLeftCount(WJSSBagComponent.Instance, 5001);
            int mat2Count = WJSSBagComponentSystem.GetMatLeftCount(WJSSBagComponent.Instance, 5002);
           
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat1Count.text = WJSSMainWaveComponent.Instance.MatNameArr[0] + " x " + mat1Count.ToString();
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat2Count.text = WJSSMainWaveComponent.Instance.MatNameArr[1] + " x " + mat2Count.ToString();
            
            for (int i = 0; i < GameRecordComponent.Instance.GameRecord.MapProgress.CardList.Count;i++)
            {
                CardData cardData = GameRecordComponent.Instance.GameRecord.MapProgress.CardList[i];
                if (cardData != null)
                {
                    self.GenCard(cardData);
                }
            }
            FUI_MainPanelComponent.Instance.mainPanel.m_MapName.text = self.currentMap.MapName;
            WJSSBXSComponentSystem.ChangeCostMat(WJSSBXSComponent.Instance);
        }
        
        //生成目前渲染的一行
        public static void ShowNextRow(this WJSSMainWaveComponent self)
        {
            //生成RowStart对应的数据
            int RowStart = GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex;
            // Once RowList runs out, no back row is generated and the cursor stays put.
            if (RowStart >= GameRecordComponent.Instance.GameRecord.MapProgress.RowList.Count)
            {
                return;
            }
            RowData rowData = GameRecordComponent.Instance.GameRecord.MapProgress.RowList[RowStart];
            for (int j = 0; j < 3; j++)
            {
                CardData data = new CardData();
                data.CardType = rowData.CardType[j];
                data.ConfigId = rowData.CardId[j];
                data.RowIndex = 2;
                data.IsMiShi = rowData.IsMiShi;
                data.ColumeIndex = j;
                data.ProgressRowIndex = RowStart;
                data.BXSState = self.BXSResult();
                // Only monster cards (type 0) can carry a KuangBao state, taken from
                // CheckKuangBao. Other card types are always false.
                if (data.CardType == 0)
                {
                    data.KBState = WJSSKuangBaoComponentSystem.CheckKuangBao(WJSSKuangBaoComponent.Instance);
                }
                else
                {
                    data.KBState = false;
                }
                self.GenCard(data);
            }

            // Each call consumes exactly one RowList row.
            GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex ++;
        }

        private static bool BXSResult(this WJSSMainWaveComponent self)
        {
            // Degree 0 never produces a BXS card. Other degrees leave it to a random draw.
            if (GameRecordComponent.Instance.GameRecord.GameDegree == 0)
            {
                return false;
            }
            return RandomHelper.RandomNumber(0, 3) == 0;
        }
        
        private static WJSSBlockCardEntity GenCard(this WJSSMainWaveComponent self,CardData data)
        {
            // Cards come from the pool. The logic component is added only when a fetched card does
            // not already have one.
            WJSSBlockCardEntity card= WJSSCardPoolComponentSystem.FetchCard(WJSSCardPoolComponent.Instance);
            if(card.GetComponent<WJSSMainWaveCardLogicComponent>()==null)
            {
                card.AddComponent<WJSSMainWaveCardLogicComponent>();
            }
            card.mainWaveLogic.InitData(data);
            if(data.CardType==0)
            {
                WJSSBlockCardEntitySystem.SetMonsterType(card, data);
            }
            else if (data.CardType == 1)
            {
                WJSSBlockCardEntitySystem.SetEquipType(card, data);
            }
            else if(data.CardType==2)
            {
                WJSSBlockCardEntitySystem.SetMatType(card, data);
            }
           
            // The card is written into its grid slot, replacing whatever reference was there. Card
            // types other than 0, 1 and 2 get no type-specific setup.
            self.CurrentCardArr[data.RowIndex * 3 + data.ColumeIndex] = card;
            return card;
        }

        public static int MonsterHPRate(this WJSSMainWaveComponent self)
        {
            // The multiplier is read from commonConfig.HPRate at position MapCount.
            return GlobalGameComponent.Instance.commonConfig.HPRate[GameRecordComponent.Instance.GameRecord.MapCount];
        }
        
        public static int MonsterDamageRate(this WJSSMainWaveComponent self)
        {
            return GlobalGameComponent.Instance.commonConfig.DamageRate[GameRecordComponent.Instance.GameRecord.MapCount];
        }

        public static void ResetGame(this WJSSMainWaveComponent self)
        {
            // The board's cards, battle cache, hero and record are cleared before the map list is
            // rebuilt. GenMapList therefore fills the freshly reset record, and GenNextDoor reads
            // from it.
            FUI_MainPanelComponent.Instance.mainPanel.m_ADBtnEffect.Stop();
            FUI_MainPanelComponent.Instance.mainPanel.m_ResetADPosEffect.Play();
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex = 1;
            for (int i = 0; i < self.CurrentCardArr.Length; i++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    self.CurrentCardArr[i].mainWaveLogic.ClearCardData();
                }
            }
            
            WJSSBattleInfoComponentSystem.ResetCacheState(WJSSBattleInfoComponent.Instance);
            
            WJSSHeroCardComponentSystem.Reset(WJSSHeroCardComponent.Instance);
            GameRecordComponent.Instance.ResetGameRecord();
            
            // Both flags are cleared directly because a reset may happen mid-move or with a prize
            // pending.
            self.MoveState = false;
            self.KBState = false;
            WJSSBXSComponentSystem.RefreshBXSCount(WJSSBXSComponent.Instance);
            self.GenMapList();
            self.GenNextDoor();
            self.ShowEntranceDoor();
            WJSSMainWaveComponent.Instance.RefreshMatCount();
            SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        public static void RecycleRow(this WJSSMainWaveComponent self, int RowIndex)
        {
            // The three cards of the given row are recycled from column 2 down to column 0. All
            // three slots must hold a card.
            for (int i = 2; i >=0; i--)
            {
                int cardIndex = 3 * RowIndex + i;
                self.CurrentCardArr[cardIndex].mainWaveLogic.RecycleCard();
            }
        }

        public static WJSSBlockCardEntity GetFaceCard(this WJSSMainWaveComponent self, int Colume)
        {
            // Face cards are the front row, so Colume is also the slot index and must be 0–2.
            return self.CurrentCardArr[Colume];
        }

        public static MapGroupData GetCurrentMap(this WJSSMainWaveComponent self)
        {
            // This reads MapList at MapLevel, so MapLevel must be at least 0, meaning a map has
            // been entered.
            return GameRecordComponent.Instance.GameRecord.MapList[GameRecordComponent.Instance.GameRecord.MapLevel];
        }

        //pve存档
        public static void SaveMainCard(this WJSSMainWaveComponent self)
        {
            // CardList is rebuilt from the occupied slots in slot order, and empty slots are
            // skipped. ShowCardFromRecord relies on each card's own RowIndex and ColumeIndex
            // rather than list position.
            GameRecordComponent.Instance.GameRecord.MapProgress.CardList.Clear();
            for (int i = 0; i < self.CurrentCardArr.Length; i++)
            {
                if (self.CurrentCardArr[i] != null)
                {
                    GameRecordComponent.Instance.GameRecord.MapProgress.CardList.Add(self.CurrentCardArr[i].CardData());
                }
            }
            WJSSHeroCardComponentSystem.SaveHeroData(WJSSHeroCardComponent.Instance);
            
            GameRecordComponent.Instance.SaveGameRecord();
            // The log shows the cursor against the RowList size and the current KuangBao value.
            if (GameRecordComponent.Instance.GameRecord.MapProgress.RowList != null)
            {
                Log.Debug(GameRecordComponent.Instance.GameRecord.MapProgress.RowNodeIndex +
                          "/" + GameRecordComponent.Instance.GameRecord.MapProgress.RowList.Count +
                          ",kb:" + WJSSKuangBaoComponent.Instance.progress.KuangBaoZhi);
            }

        }
    }
}
