/*
 * Keeps the player's inventory, held in the game record's BagData: material counts, ZhaoShi and
 * equipment counts, learned NeiGong skills and gold. It also drives the bag list on the main
 * panel. Awake publishes the component as WJSSBagComponent.Instance, binds bagData to the record
 * and hooks the open and close buttons, so the other methods need Awake first. AddMat applies any
 * offset without a floor, and CheckAndCostMat is the guarded way to spend. ZhaoShi and equipment
 * entries are dropped when they reach 0 or below, and adds are refused once a dictionary is at its
 * capacity.
 */
using System;
using System.Collections.Generic;
using fui_common;
using fui_maincity;
using FairyGUI;
using Object = System.Object;

namespace ET
{
    [FriendClass(typeof(WJSSBagComponent))]
    [FriendClass(typeof(WJSSBagData))]

    public static class WJSSBagComponentSystem
    {
        public static bool CheckGoldEnough(this WJSSBagComponent self, int gold)
        {
            // Equal amounts pass: a price equal to LeftGold can be paid.
            return self.bagData.LeftGold >= gold;
        }

        public static void AddGoldByOffset(this WJSSBagComponent self, int gold)
        {
            // A negative offset spends LeftGold, and only gains also raise AllGold. Example: +30
            // then -10 leaves LeftGold up 20 and AllGold up 30.
            self.bagData.LeftGold += gold;
            if (gold > 0)
            {
                self.bagData.AllGold += gold;
            }
        }
        
        #region 材料

        public static bool CheckMatArrEnough(this WJSSBagComponent self, int[] IdArr,int[] CountArr,out string msg)
        {
            msg = string.Empty;
            bool result = true;
            // Every pair is checked, even after a failure, and the results are combined with &=.
            // CountArr is indexed by IdArr's positions, and empty arrays return true.
            for (int i = 0; i < IdArr.Length; i++)
            {
                result &= CheckMatEnough(self,IdArr[i],CountArr[i]);
            }

            return result;
        }
        
        public static bool CheckMatEnough(this WJSSBagComponent self, int configId,int count)
        {
            // An id that was never added counts as not enough, even for a required count of 0.
            if (!self.bagData.MatResCountDic.ContainsKey(configId))
            {
                return false;
            }
            if (self.bagData.MatResCountDic[configId] < count)
            {
                return false;
            }
            return true;
        }

        public static bool CheckAndCostMat(this WJSSBagComponent self, int Id,int Count)
        {
            if (!self.CheckMatEnough(Id,Count))
            {
                return false;
            }

            // Spends through AddMat with a negative offset, so a count brought to 0 stays in the
            // dictionary rather than being removed.
            self.AddMat(Id, -Count);
            return true;
        }
        
        public static bool CheckAndCostMatArr(this WJSSBagComponent self, int[] IdArr,int[] CountArr)
        {
            // All counts are verified before any is deducted, so a shortfall leaves the bag
            // unchanged.
            if (!self.CheckMatArrEnough(IdArr,CountArr,out string msg))
            {
                return false;
            }

            self.CostMatArr(IdArr,CountArr);
            return true;
        }
        
        public static void CostMatArr(this WJSSBagComponent self, int[] IdArr,int[] CountArr)
        {
            // Deducts without checking. Callers that need a guard use CheckAndCostMatArr.
            for (int i = 0; i < IdArr.Length; i++)
            {
                self.AddMat(IdArr[i], -CountArr[i]);
            }
        }

        public static void CostMatArr(this WJSSBagComponent self, List<int> IdArr, int[] CountArr)
        {
            for (int i = 0; i < IdArr.Count; i++)
            {
                self.AddMat(IdArr[i], -CountArr[i]);
            }
        }
        
        public static int AddMat(this WJSSBagComponent self, int configId,int offset)
        {
            // A missing id starts at 0 before the offset is applied, and the new count is
            // returned. Example: an absent id with offset 3 returns 3.
            if (!self.bagData.MatResCountDic.ContainsKey(configId))
            {
                self.bagData.MatResCountDic.Add(configId,0);
            }
            self.bagData.MatResCountDic[configId] += offset;
            return self.bagData.MatResCountDic[configId];
        }
        
        public static void ClearMat(this WJSSBagComponent self, int configId)
        {
            // Removes the entry entirely, so GetMatLeftCount then reports 0 and CheckMatEnough
            // reports false.
            if (self.bagData.MatResCountDic.ContainsKey(configId))
            {
                self.bagData.MatResCountDic.Remove(configId);
            }
        }

        public static int GetMatLeftCount(this WJSSBagComponent self, int configId)
        {
            if (!self.bagData.MatResCountDic.ContainsKey(configId))
            {
                return 0;
            }
            return self.bagData.MatResCountDic[configId];
        }

        #endregion
        
        #region 秘笈

        public static void AddZhaoShiMat(this WJSSBagComponent self, int configId,int offset)
        {
            // The cap counts distinct ids, uses EquipMaxCount, and applies even when configId is
            // already present. A full bag shows a red tip and adds nothing.
            if (self.bagData.ZhaoShiResCountDic.Count >= GlobalGameComponent.Instance.commonConfig.EquipMaxCount)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,"背包已满");
                return;
            }
            if (!self.bagData.ZhaoShiResCountDic.ContainsKey(configId))
            {
                self.bagData.ZhaoShiResCountDic.Add(configId,0);
            }
            self.bagData.ZhaoShiResCountDic[configId] += offset;
        }
        
        public static void CostZhaoShiMat(this WJSSBagComponent self, int configId,int offset)
        {
            if (!self.bagData.ZhaoShiResCountDic.ContainsKey(configId))
            {
                return;
            }
            // Asking for more than is held changes nothing and returns silently.
            if (self.bagData.ZhaoShiResCountDic[configId] < offset)
            {
                return;
            }
            self.bagData.ZhaoShiResCountDic[configId] -= offset;
            // Unlike materials, a ZhaoShi entry is removed once it reaches 0 or below, so
            // GetLeftZhaoShiMatCount reports 0.
            if (self.bagData.ZhaoShiResCountDic[configId] <= 0)
            {
                self.bagData.ZhaoShiResCountDic.Remove(configId);
            }
        }
        
        public static bool CheckZhaoShiMatEnough(this WJSSBagComponent self, int configId,int offset)
        {
            if (!self.bagData.ZhaoShiResCountDic.ContainsKey(configId))
            {
                return false;
            }
            if (self.bagData.ZhaoShiResCountDic[configId] < offset)
            {
                return false;
            }
            return true;
        }
        
        public static int GetLeftZhaoShiMatCount(this WJSSBagComponent self, int configId)
        {
            if (!self.bagData.ZhaoShiResCountDic.ContainsKey(configId))
            {
                return 0;
            }
            return self.bagData.ZhaoShiResCountDic[configId];
        }
        
        #endregion
        
        #region 内功

        public static bool AddNeiGong(this WJSSBagComponent self, int configId)
        {
            // Returns false at the NeiGongMaxCount cap, with a red tip, or when the hero's
            // NeiGongDict already holds the id, with only a debug log.
            if (self.bagData.NeiGongList.Count >= GlobalGameComponent.Instance.commonConfig.NeiGongMaxCount)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,"内功已达上限");
                return false;
            }

            if (WJSSHeroCardComponent.Instance.NeiGongDict.ContainsKey(configId))
            {
                Log.Debug("内功重复:"+configId.ToString());
                return false;
            }
            
            // A new skill starts at level 1. The same SkillData goes into the bag's NeiGongList
            // and the hero's NeiGongDict, then its numbers are applied and the main card is saved
            // before the tip shows.
            SkillData skillData=new SkillData();
            skillData.ConfigId = configId;
            skillData.level = 1;
            self.bagData.NeiGongList.Add(skillData);
            WJSSHeroCardComponent.Instance.NeiGongDict.Add(configId,skillData);
            WJSSHeroCardComponentSystem.AddNeiGongNum(WJSSHeroCardComponent.Instance,skillData);
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
            WJSSSkillConfig skillConfig=WJSSSkillConfigCategory.Instance.Get(configId);
            self.ShowSkillTip("习得内功:"+skillConfig.SkillName);
            return true;
        }
        
        public static bool ForgetNeiGong(this WJSSBagComponent self, int configId)
        {
            // Material 5013 is checked and one unit is spent before the skill lookup. A false
            // return for an id the hero lacks comes after that unit is spent.
            if (!WJSSBagComponentSystem.CheckAndCostMat(WJSSBagComponent.Instance,5013,1))
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,"缺少玉玲珑");
                return false;
            }
            if (!WJSSHeroCardComponent.Instance.NeiGongDict.ContainsKey(configId))
            {
                return false;
            }
            // The skill's numbers are removed while it is still in NeiGongDict. The same SkillData
            // instance is then taken out of NeiGongList, and the game record is saved.
            WJSSHeroCardComponentSystem.ForgetNeiGongNum(WJSSHeroCardComponent.Instance,configId);
            SkillData skillData= WJSSHeroCardComponent.Instance.NeiGongDict[configId];
            self.bagData.NeiGongList.Remove(skillData);
            WJSSHeroCardComponent.Instance.NeiGongDict.Remove(configId);
            GameRecordComponent.Instance.SaveGameRecord();
            return true;
        }

        public static void ShowSkillTip(this WJSSBagComponent self,string tip)
        {
            FUI_MainPanelComponent.Instance.mainPanel.m_PrizeTip.text=tip;
            // Stopping first makes the tip tween restart from the beginning when a new tip arrives
            // while one is playing.
            FUI_MainPanelComponent.Instance.mainPanel.m_PrizeTween.Stop();
            FUI_MainPanelComponent.Instance.mainPanel.m_PrizeTween.Play();
        }
        
        #endregion
        
        #region 装备

        public static void AddEquipMat(this WJSSBagComponent self, int configId,int offset)
        {
            // Uses the same EquipMaxCount cap on distinct ids as ZhaoShi, with the same red tip
            // and no change when full.
            if (self.bagData.EquipResCountDic.Count >= GlobalGameComponent.Instance.commonConfig.EquipMaxCount)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,"背包已满");
                return;
            }
            if (!self.bagData.EquipResCountDic.ContainsKey(configId))
            {
                self.bagData.EquipResCountDic.Add(configId,0);
            }
            self.bagData.EquipResCountDic[configId] += offset;
        }
        
        public static void CostEquipMat(this WJSSBagComponent self, int configId,int offset)
        {
            if (!self.bagData.EquipResCountDic.ContainsKey(configId))
            {
                return;
            }
            if (self.bagData.EquipResCountDic[configId] < offset)
            {
                return;
            }
            self.bagData.EquipResCountDic[configId] -= offset;
            // A count brought to 0 or below removes the key, so later checks report not enough and
            // the count reads 0.
            if (self.bagData.EquipResCountDic[configId] <= 0)
            {
                self.bagData.EquipResCountDic.Remove(configId);
            }
        }
        
        public static bool CheckEquipMatEnough(this WJSSBagComponent self, int configId,int offset)
        {
            if (!self.bagData.EquipResCountDic.ContainsKey(configId))
            {
                return false;
            }
            if (self.bagData.EquipResCountDic[configId] < offset)
            {
                return false;
            }
            return true;
        }
        
        public static int GetLeftEquipMatCount(this WJSSBagComponent self, int configId)
        {
            if (!self.bagData.EquipResCountDic.ContainsKey(configId))
            {
                return 0;
            }
            return self.bagData.EquipResCountDic[configId];
        }
        
        #endregion
        
        #region 背包

        public static void ShowBag(this WJSSBagComponent self)
        {
            foreach (var kv in self.bagData.MatResCountDic)
            {
                // Ids 5001 and 5002 and any entry at 0 or below are skipped. Each remaining
                // material gets one pooled list item showing its name and count.
                if (kv.Key==5001 || kv.Key==5002)
                {
                    continue;
                }

                if (kv.Value > 0)
                {
                    WJSSMatConfig config=WJSSMatConfigCategory.Instance.Get(kv.Key);
                    // Items are only added here, and ClearBag on the close button empties the list
                    // again before the next opening.
                    self.bagCom.m_BagList.AddItemFromPool().asCom.GetChild("Desc").asTextField.text = $"{config.MatName}x{kv.Value}";
                }
            }
        }
        
        public static void ClearBag(this WJSSBagComponent self)
        {
            // Returns items to the pool so the next ShowBag starts from an empty list.
            self.bagCom.m_BagList.RemoveChildrenToPool();
        }

        public static void ClearBagData(this WJSSBagComponent self)
        {
            // Empties every collection and zeroes both gold counters, without touching the bag
            // list UI.
            self.bagData.MatResCountDic.Clear();
            self.bagData.ZhaoShiResCountDic.Clear();
            self.bagData.EquipResCountDic.Clear();
            self.bagData.NeiGongList.Clear();
            self.bagData.AllGold = 0;
            self.bagData.LeftGold = 0;
        }
        
        #endregion
        
        public class AwakeSystem : AwakeSystem<WJSSBagComponent>
        {
            public override void Awake(WJSSBagComponent self)
            {
                // Set first so that the static helpers elsewhere, which use
                // WJSSBagComponent.Instance, reach this bag.
                WJSSBagComponent.Instance= self;
                // GameRecordComponent and its record must exist before this Awake runs.
                self.bagData = GameRecordComponent.Instance.GameRecord.BagData;
                self.bagCom = FUI_MainPanelComponent.Instance.mainPanel.m_BagCom;
                // onClick.Set replaces earlier handlers, so repeated setup does not stack them.
                // Closing returns BagCtrl to page 0 and clears the list.
                self.bagCom.m_CancelBtn.self.onClick.Set((() =>
                {
                    FUI_MainPanelComponent.Instance.mainPanel.m_BagCtrl.selectedIndex = 0;
                    self.ClearBag();
                }));

                FUI_MainPanelComponent.Instance.mainPanel.m_BagBtn.self.onClick.Set((() =>
                {
                    // The bag opens only while the hero is in a free state. Otherwise the click is
                    // ignored.
                    if (!WJSSHeroCardComponentSystem.IsFreeState(WJSSHeroCardComponent.Instance))
                    {
                        return;
                    }
                    FUI_MainPanelComponent.Instance.mainPanel.m_BagCtrl.selectedIndex = 1;
                    self.ShowBag();
                }));
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSBagComponent>
        {
            public override void Destroy(WJSSBagComponent self)
            {

            }
        }
    }
}
