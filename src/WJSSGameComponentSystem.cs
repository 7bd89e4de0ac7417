/*
 * Ties the main game screen to input, end-of-run handling and cloud statistics. Swipes become
 * horizontal or vertical moves on the wave component. Winning or losing fills the game-over panel
 * with a loadout summary from GameInfo, and a win also starts uploading a result record and rank
 * scores. The counter methods record increments on GameNumLC, which InitNumLC fetches from
 * LeanCloud during Awake. Awake also starts a repeating one-second tween that advances the run's
 * play time.
 */
using System;
using UnityEngine;
using FairyGUI;
using System.Collections.Generic;
using LeanCloud.Storage;
using DG.Tweening;

namespace ET
{
    [FriendClass(typeof (WJSSGameComponent))]
    [FriendClass(typeof(GameRecordComponent))]
    public static partial class WJSSGameComponentSystem
    {
        
        public static  void SwipeAction(this WJSSGameComponent self)
        {
            // The larger absolute component decides the axis and its sign decides the direction,
            // with ties going horizontal. A swipe of (-30, 20) calls StartHMove with -1, and (10,
            // 10) calls StartHMove with 1.
            var x = Mathf.Abs(self.SwipeGst.position.x);
            var y = Mathf.Abs(self.SwipeGst.position.y);
            if(x >= y)
            {
                if(self.SwipeGst.position.x < 0)
                {
                    WJSSMainWaveComponentSystem.StartHMove(WJSSMainWaveComponent.Instance,-1);
                }
                else
                {
                    WJSSMainWaveComponentSystem.StartHMove(WJSSMainWaveComponent.Instance,1);
                }
            }
            else
            {
                if(self.SwipeGst.position.y < 0)
                {
                    WJSSMainWaveComponentSystem.StartVMove(WJSSMainWaveComponent.Instance,-1);
                }
                else
                {
                    WJSSMainWaveComponentSystem.StartVMove(WJSSMainWaveComponent.Instance,1);
                }
            }
        }

        public static void GameSuccess(this WJSSGameComponent self)
        {
            // The summary is written before ResetGame runs. GameSuccessDataSync has no await
            // before its final Save, so all of its reads of hero and record data also finish
            // before the reset.
            self.MainPanel.m_GameOverCom.m_InfoText.text = self.GameInfo();
            self.GameSuccessDataSync().Coroutine();
            WJSSMainWaveComponentSystem.ResetGame(WJSSMainWaveComponent.Instance);
            // Both outcomes set GameOverCtrl to 1; ResultCtrl is 0 for a win and 1 for a loss.
            self.MainPanel.m_GameOverCtrl.selectedIndex = 1;
            self.MainPanel.m_GameOverCom.m_ResultCtrl.selectedIndex = 0;
        }
        public static void GameFail(this WJSSGameComponent self)
        {
            self.MainPanel.m_GameOverCom.m_InfoText.text = self.GameInfo();
            // Setting isFail saves the failed state and also stops the play-time counter started
            // in Awake.
            GameRecordComponent.Instance.GameRecord.MapProgress.isFail = true;
            GameRecordComponent.Instance.SaveGameRecord();
            self.MainPanel.m_GameOverCtrl.selectedIndex = 1;
            self.MainPanel.m_GameOverCom.m_ResultCtrl.selectedIndex = 1;
        }

        public static string GameInfo(this WJSSGameComponent self)
        {
            List<string> infoStrList = new List<string>();
            // The left and right lists are read by the same index, so RightWeaponComList needs at
            // least as many entries as LeftWeaponComList.
            for(var i = 0; i < WJSSHeroCardComponent.Instance.LeftWeaponComList.Count; i ++)
            {
                string leftName = WJSSHeroCardComponent.Instance.LeftWeaponComList[i].skill == null ?"无":
                 WJSSHeroCardComponent.Instance.LeftWeaponComList[i].skill.skill.SkillName;

                string leftWeapon = WJSSHeroCardComponent.Instance.LeftWeaponComList[i].equipConfig.EquipName + " " + leftName;
                
                string rightName = WJSSHeroCardComponent.Instance.RightWeaponComList[i].skill == null ?"无":
                 WJSSHeroCardComponent.Instance.RightWeaponComList[i].skill.skill.SkillName;
                 string rightWeapon = rightName  + " " + WJSSHeroCardComponent.Instance.RightWeaponComList[i].equipConfig.EquipName;
                 // Each row reads "equip skill|skill equip", with 无 used as the name when a weapon
                 // has no skill.
                 infoStrList.Add(leftWeapon + "|" + rightWeapon);
            }
            if(infoStrList.Count > 0)
            {
                // Joining with newlines turns this entry into two blank lines between the weapon
                // rows and the NeiGongDict line. One row "A|B" and neiStr "XLv.2  " give
                // "A|B\n\n\nXLv.2  ".
                infoStrList.Add("\n");
            }
            string neiStr = string.Empty;
            foreach(var info in WJSSHeroCardComponent.Instance.NeiGongDict)
            {
                var config = WJSSSkillConfigCategory.Instance.Get(info.Value.ConfigId);
                // Every entry gets two trailing spaces, so the line ends with them. An empty
                // NeiGongDict adds an empty last entry.
                neiStr += $"{config.SkillName}Lv.{info.Value.level}" + "  ";
            }
            infoStrList.Add(neiStr);
            return string.Join("\n",infoStrList);
        }

        public static async ETTask InitNumLC(this WJSSGameComponent self)
        {
            // Every cloud sync returns early when SkipCloudStore is true, which means GameNumLC
            // is never fetched in that state.
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            // The fetched object is kept for the counter methods below. Awake starts this without
            // awaiting it, so GameNumLC is unset until the query completes.
            self.GameNumLC = await new LCQuery<LCObject>("GameNumStatistics")
            .Get("649c525d713e015b68237def");
            
        }

        public static void SkillCountSync(this WJSSGameComponent self,int skillId)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            // Each counter is a field named by prefix and id, so skillId 12 increments "Skill12"
            // by 1 on the fetched object.
            self.GameNumLC.Increment("Skill" + skillId.ToString(),1);
        }
        
        public static void LevelDeadCountSync(this WJSSGameComponent self,int mapId)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            self.GameNumLC.Increment("Map" + mapId.ToString(),1);
        }
        
        
        public static void GameDegreeCountSync(this WJSSGameComponent self,int degree)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            self.GameNumLC.Increment("Degree" + degree.ToString(),1);
        }

        public static void BXSPrizeCountSync(this WJSSGameComponent self,int PrizeId)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            self.GameNumLC.Increment("BXSPrize" + PrizeId.ToString(),1);
        }

        public static void WXGGCountSync(this WJSSGameComponent self,int GG,int WX)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            // A zero stat gives infinity or NaN. If GG is 0, ggRatio is 0 and wxRatio is infinity,
            // so only WXRate3 is counted; if both are 0, NaN fails every comparison.
            float ggRatio = (float)GG / WX;
            float wxRatio = (float)WX / GG;
            // At most one GG and one WX bucket is counted per call, and a ratio below 1 counts
            // none. GG 30 and WX 10 give ratios 3 and 0.33, counting only GGRate3, while equal
            // stats count GGRate1 and WXRate1.
            if(ggRatio >= 3)
            {
                self.GameNumLC.Increment("GGRate3",1);
            }
            else if(ggRatio >= 2)
            {
                self.GameNumLC.Increment("GGRate2",1);
            }
            else if(ggRatio >= 1)
            {
                self.GameNumLC.Increment("GGRate1",1);
            }

            if(wxRatio >= 3)
            {
                self.GameNumLC.Increment("WXRate3",1);
            }
            else if(wxRatio >= 2)
            {
                self.GameNumLC.Increment("WXRate2",1);
            }
            else if(wxRatio >= 1)
            {
                self.GameNumLC.Increment("WXRate1",1);
            }
        }

        public static async ETTask GameSuccessDataSync(this WJSSGameComponent self)
        {
            if(TapSDKComponentSystem.SkipCloudStore(TapSDKComponent.Instance))
            {
               return;
            }
            // Both rank pushes are started without waiting; only the final Save is awaited.
            GlobalRankComponent.Instance.PushWinTimeRankResult(GameRecordComponent.Instance.GameRecord.GameTime).Coroutine();
            GlobalRankComponent.Instance.PushKillRankResult(GameRecordComponent.Instance.GameRecord.KillCount).Coroutine();
            var data = WJSSHeroCardComponent.Instance.data;
            // A new record object is created on each call, so every win is stored as its own
            // entry.
            self.GameSuccessLC = new LCObject("GameSuccessRecord");
            self.GameSuccessLC["TapId"] = TapSDKComponent.Instance.currentUser.ObjectId;
            self.GameSuccessLC["nickname"] = TapSDKComponent.Instance.currentUser["nickname"];
            self.GameSuccessLC["GameDegree"] = GameRecordComponent.Instance.GameRecord.GameDegree;
            self.GameSuccessLC["Level"] = data.Level;
            var gg = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
            var wx = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
            // Both stats are truncated to int before being stored.
            self.GameSuccessLC["GG"] = ((int)gg);
            self.GameSuccessLC["WX"] = ((int)wx);
            List<int> skillList = new List<int>();
            List<int> equipList = new List<int>();
            // Skills and Equips interleave the two hands by index, left then right, with 0 for a
            // weapon without a skill. Two pairs give [L0, R0, L1, R1].
            for(var i = 0; i < data.LeftEquipList.Count; i ++)
            {
                if(data.LeftEquipList[i].skill != null)
                {
                    skillList.Add(data.LeftEquipList[i].skill.ConfigId);
                }
                else
                {
                    skillList.Add(0);
                }
                
                equipList.Add(data.LeftEquipList[i].equipId);

                if(data.RightEquipList[i].skill != null)
                {
                    skillList.Add(data.RightEquipList[i].skill.ConfigId);
                }
                else
                {
                    skillList.Add(0);
                }
                
                equipList.Add(data.RightEquipList[i].equipId);
                
            }
            self.GameSuccessLC["Skills"] = skillList;
            self.GameSuccessLC["Equips"] = equipList;
            List<int> mapPath = new List<int>();
            // MapPath flattens every map's LevelHistory, in map order, into one list.
            for(var i = 0; i < GameRecordComponent.Instance.GameRecord.MapList.Count; i ++)
            {
                var map = GameRecordComponent.Instance.GameRecord.MapList[i];
                for(var j = 0; j < map.LevelHistory.Count; j ++)
                {
                    mapPath.Add(map.LevelHistory[j]);
                }
            }
            self.GameSuccessLC["MapPath"] = mapPath;
            
            await self.GameSuccessLC.Save();
        }

        public class AwakeSystem : AwakeSystem<WJSSGameComponent>
        {
            public override void Awake(WJSSGameComponent self)
            {
                WJSSGameComponent.Instance = self;
                self.InitUI();
                self.InitNumLC().Coroutine();
                // The run's play time in seconds is counted while a map is played (not on the login
                // page, at the doors or in a failed run) and is pushed to the win-time rank when the
                // run is won.
                DOTween.To(() => 0, x => { }, 1, 1f).SetLoops(-1).OnStepComplete(() =>
                {
                    // The tween's value is discarded. Looping a one-second tween forever makes
                    // OnStepComplete fire once per second, so GameTime grows by one for each
                    // second the conditions hold.
                    var record = GameRecordComponent.Instance.GameRecord;
                    if (record.MapProgress.mapId != -1 && !record.MapProgress.isFail && self.MainPanel.m_MainProcessCtrl.selectedIndex == 2)
                    {
                        record.GameTime++;
                    }
                });
            }
        }
        public class DestroySystem : DestroyBeforeSystem<WJSSGameComponent>
        {
           
            public override void Destroy(WJSSGameComponent self)
            {
                
            }
        }
    }
}
