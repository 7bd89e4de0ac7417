/*
 * Runs the BaiXiaoSheng panel. Awake caches the main panel's button and view, wires every click,
 * and then draws the options and shows the point count. RefreshOptions throws away the current
 * option children, picks up to three matching material configs at random, and hands off to
 * ChangeCostMat for their texts. SelectOption checks the index and the point balance, lets the
 * option apply itself, and only then spends the point, syncs the prize count, redraws the board's
 * material counts and saves the record.
 */
using System.Collections.Generic;

namespace ET
{
    /// <summary>
    /// BaiXiaoSheng: marked monsters give points (kept as the bag's gold); each purchase in the
    /// shop costs one point and the option's materials. The three options are the materials whose
    /// SelectLogicCom is WJSSBXSAddZhaoShiComponent; a refresh costs one 玉玲珑 or a reward ad.
    /// </summary>
    [FriendOf(typeof(WJSSBXSComponent))]
    public static class WJSSBXSComponentSystem
    {
        public class AwakeSystem : AwakeSystem<WJSSBXSComponent>
        {
            public override void Awake(WJSSBXSComponent self)
            {
                WJSSBXSComponent.Instance = self;
                self.BXSBtn = FUI_MainPanelComponent.Instance.mainPanel.m_BXSBtn;
                self.bxsCom = FUI_MainPanelComponent.Instance.mainPanel.m_BaiXiaoShengCom;
                // The button stays hidden at difficulty 0; any higher GameDegree shows it.
                self.BXSBtn.Visible = GameRecordComponent.Instance.GameRecord.GameDegree > 0;
                self.BXSBtn.self.onClick.Set(() => FUI_MainPanelComponent.Instance.mainPanel.m_BaiXiaoShengCtrl.selectedIndex = 1);
                self.bxsCom.m_n240.onClick.Set(() => FUI_MainPanelComponent.Instance.mainPanel.m_BaiXiaoShengCtrl.selectedIndex = 0);
                // CheckAndCostMat must succeed before the refresh runs, so a missing 5013 leaves
                // the options unchanged; a paid refresh is saved at once.
                self.bxsCom.m_RefreshBtn.self.onClick.Set(() =>
                {
                    if (!WJSSBagComponentSystem.CheckAndCostMat(WJSSBagComponent.Instance, 5013, 1))
                    {
                        FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "缺少玉玲珑");
                        return;
                    }
                    self.RefreshOptions();
                    GameRecordComponent.Instance.SaveGameRecord();
                });
                // The ad path passes RefreshOptions as the callback of ShowRewardAd; no material
                // is spent on this path.
                self.bxsCom.m_ADTipBtn.self.onClick.Set(() => CSJADComponentSystem.ShowRewardAd(CSJADComponent.Instance, self.RefreshOptions));
                FUI_BXSBtn[] options = { self.bxsCom.m_Option1, self.bxsCom.m_Option2, self.bxsCom.m_Option3 };
                for (int i = 0; i < options.Length; i++)
                {
                    // A per-iteration copy, so each button's closure keeps its own index 0, 1 or 2
                    // instead of the final loop value.
                    int index = i;
                    options[i].self.onClick.Set(() => self.SelectOption(index));
                }
                // Options are drawn fresh on every Awake; nothing here reads earlier options from
                // the record.
                self.RefreshOptions();
                self.RefreshBXSCount();
            }
        }

        /// <summary>
        /// Points live in the bag's gold, so a negative count spends them, as SelectOption does
        /// with -1; the label is redrawn after each change.
        /// </summary>
        public static void AddBXS(this WJSSBXSComponent self, int count)
        {
            WJSSBagComponentSystem.AddGoldByOffset(WJSSBagComponent.Instance, count);
            self.RefreshBXSCount();
        }

        public static void RefreshBXSCount(this WJSSBXSComponent self)
        {
            self.BXSBtn.m_title.text = WJSSBagComponent.Instance.bagData.LeftGold.ToString();
        }

        public static void RefreshOptions(this WJSSBXSComponent self)
        {
            // Old option children are disposed before the list is cleared, so no stale option
            // stays attached to this component.
            foreach (WJSSBXSAddZhaoShiComponent option in self.OptionList)
            {
                option.Dispose();
            }
            self.OptionList.Clear();
            List<WJSSMatConfig> prizes = new List<WJSSMatConfig>();
            foreach (var kv in WJSSMatConfigCategory.Instance.GetAll())
            {
                if (kv.Value.SelectLogicCom == nameof(WJSSBXSAddZhaoShiComponent))
                {
                    prizes.Add(kv.Value);
                }
            }
            // At most three options are made. With five matching configs three are drawn; with
            // two, only two are drawn and ChangeCostMat hides the third button.
            int count = prizes.Count < 3 ? prizes.Count : 3;
            // With no matching configs the random call is skipped and no option is made.
            int[] picks = count > 0 ? RandomHelper.RandomAreaNoRepeat(0, prizes.Count, count) : new int[0];
            for (int i = 0; i < count; i++)
            {
                WJSSBXSAddZhaoShiComponent option = self.AddChild<WJSSBXSAddZhaoShiComponent>();
                option.config = prizes[picks[i]];
                self.OptionList.Add(option);
            }
            self.ChangeCostMat();
        }

        /// <summary>
        /// The option texts name the costs; the per-map materials 5001/5002 take the current
        /// map's names, so this runs again on every map entry.
        /// </summary>
        public static void ChangeCostMat(this WJSSBXSComponent self)
        {
            // This is null when no main wave exists yet; the labels then keep their text, and
            // costs 5001/5002 fall back to their config names.
            string[] matNames = WJSSMainWaveComponent.Instance?.MatNameArr;
            if (matNames != null)
            {
                // This reads the first two entries, so MatNameArr needs at least two.
                self.bxsCom.m_Option1Mat.text = matNames[0];
                self.bxsCom.m_Option2Mat.text = matNames[1];
            }
            FUI_BXSBtn[] options = { self.bxsCom.m_Option1, self.bxsCom.m_Option2, self.bxsCom.m_Option3 };
            for (int i = 0; i < options.Length; i++)
            {
                options[i].Visible = i < self.OptionList.Count;
                if (i >= self.OptionList.Count)
                {
                    continue;
                }
                int[] data = self.OptionList[i].config.Data;
                List<string> costs = new List<string>();
                // Data pairs are read from index 1. For example, [skill, 5001, 3, 5007, 2] yields
                // "map name x3" and "5007's name x2"; a trailing id with no count is skipped by j
                // + 1 < Length.
                for (int j = 1; j + 1 < data.Length; j += 2)
                {
                    string name = data[j] == 5001 && matNames != null ? matNames[0]
                            : data[j] == 5002 && matNames != null ? matNames[1]
                            : WJSSMatConfigCategory.Instance.Get(data[j]).MatName;
                    costs.Add(name + " x" + data[j + 1]);
                }
                // Data[0] is a skill id, so the title is that skill's name.
                options[i].m_title.text = WJSSSkillConfigCategory.Instance.Get(data[0]).SkillName;
                options[i].m_WuGongText.text = string.Join(" ", costs);
            }
        }

        public static void SelectOption(this WJSSBXSComponent self, int index)
        {
            // An index past the drawn options, when fewer than three were drawn, does nothing.
            if (index >= self.OptionList.Count)
            {
                return;
            }
            if (!WJSSBagComponentSystem.CheckGoldEnough(WJSSBagComponent.Instance, 1))
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "材料不足");
                return;
            }
            WJSSBXSAddZhaoShiComponent option = self.OptionList[index];
            // SelectAction decides whether the purchase goes through; on false nothing is spent or
            // saved.
            if (!option.SelectAction())
            {
                return;
            }
            // The point is spent only after a successful SelectAction; then the prize count syncs,
            // the board's material counts redraw and the record is saved.
            self.AddBXS(-1);
            WJSSGameComponentSystem.BXSPrizeCountSync(WJSSGameComponent.Instance, option.config.Id);
            WJSSMainWaveComponentSystem.RefreshMatCount(WJSSMainWaveComponent.Instance);
            GameRecordComponent.Instance.SaveGameRecord();
        }
    }
}
