/*
 * Builds the run screen. InitUI stores the panel and the swipe gesture, hides the layout's sample
 * cards and adds every run component. It then sets up the hero, either fresh or from the record,
 * and shows either the saved board or the entrance doors. InitRunButtons then binds every run
 * button to the main wave and the hero card, whose instances its handlers capture when they are
 * bound.
 */
using FairyGUI;

namespace ET
{
    public static partial class WJSSGameComponentSystem
    {
        /// <summary>
        /// Builds the run on the main panel: the swipe pad, the run components, the hero, the
        /// board (a saved map, a new run, or the saved doors) and the run's buttons.
        /// </summary>
        public static void InitUI(this WJSSGameComponent self)
        {
            FUI_MainPanel mainPanel = FUI_MainPanelComponent.Instance.mainPanel;
            self.MainPanel = mainPanel;
            self.SwipeGst = new SwipeGesture(mainPanel.m_TouchPad);
            // Swipes on the touch pad end in SwipeAction.
            self.SwipeGst.onEnd.Set(self.SwipeAction);

            // The board's cards are the pooled cards' own views; the layout's sample cards stay hidden.
            for (int i = 0; i < mainPanel.m_MainWaveCom.self.numChildren; i++)
            {
                if (mainPanel.m_MainWaveCom.self.GetChildAt(i) is GButton sample)
                {
                    sample.visible = false;
                }
            }
            // All run components are added before the hero and board are set up below.
            self.AddComponent<WJSSBattleInfoComponent>();
            self.AddComponent<WJSSBagComponent>();
            self.AddComponent<WJSSKuangBaoComponent>();
            self.AddComponent<WJSSCardPoolComponent>();
            self.AddComponent<WJSSBXSComponent>();
            WJSSMainWaveComponent mainWave = self.AddComponent<WJSSMainWaveComponent>();

            WJSSGameRecord record = GameRecordComponent.Instance.GameRecord;
            // An empty MapList means no run is saved, so the hero starts fresh; otherwise it is
            // rebuilt from the record.
            bool newRun = record.MapList.Count == 0;
            if (newRun)
            {
                mainWave.InitHero();
            }
            else
            {
                mainWave.InitHeroByRecord();
            }
            // GameDegree indexes CommonValue.GameDegree, so it must lie within that array; the
            // throwing-weapon button appears only from degree 2.
            mainPanel.m_EntranceDoorCom.m_GameConfigCom.m_NanDuCtrl.selectedIndex = record.GameDegree;
            mainPanel.m_WQKBtn.Visible = record.GameDegree > 1;
            mainPanel.m_Degree.text = CommonValue.GameDegree[record.GameDegree];
            // A mapId other than -1 means a map was in progress, so its saved cards return;
            // otherwise the doors show.
            if (record.MapProgress.mapId != -1)
            {
                mainWave.ShowCardFromRecord();
            }
            else
            {
                if (newRun)
                {
                    // Only a new run makes its map list and first door and saves them; a saved run
                    // keeps the doors already recorded.
                    mainWave.GenMapList();
                    mainWave.GenNextDoor();
                    mainWave.SaveMainCard();
                }
                // The difficulty is chosen at a run's first door only, as after ResetGame and GenNextDoor.
                mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex = record.MapLevel == -1 ? 1 : 0;
                mainWave.ShowEntranceDoor();
            }
            // This runs on both paths, after the board or doors are in place.
            mainWave.RestartInit();
            self.InitRunButtons(mainWave);
        }

        private static void InitRunButtons(this WJSSGameComponent self, WJSSMainWaveComponent mainWave)
        {
            FUI_MainPanel mainPanel = self.MainPanel;
            WJSSHeroCardComponent hero = WJSSHeroCardComponent.Instance;

            FUI_EntranceDoorCom doorCom = mainPanel.m_EntranceDoorCom;
            // The door buttons pass index 0 and 1 to EnterDoor.
            doorCom.m_Door1.self.onClick.Set(() => mainWave.EnterDoor(0));
            doorCom.m_Door2.self.onClick.Set(() => mainWave.EnterDoor(1));
            doorCom.m_RefreshBtn.self.onClick.Set(mainWave.RefreshDoor);
            FUI_GameNanDu nanDu = doorCom.m_GameConfigCom;
            FUI_GameDegreeBtn[] degreeBtns = { nanDu.m_n234, nanDu.m_n235, nanDu.m_n236, nanDu.m_n237 };
            for (int i = 0; i < degreeBtns.Length; i++)
            {
                // Copied per iteration, so each of the four buttons sets its own degree, 0 to 3.
                int degree = i;
                degreeBtns[i].self.onClick.Set(() => nanDu.m_NanDuCtrl.selectedIndex = degree);
            }

            mainPanel.m_RestartBtn.self.onClick.Set(() => mainPanel.m_RestartCtrl.selectedIndex = 1);
            mainPanel.m_NeiGongBtn.self.onClick.Set(() =>
            {
                // Ignored until the current map's material names are set.
                if (mainWave.MatNameArr == null)
                {
                    return;
                }
                mainPanel.m_NeiGongCom.m_PassTip.visible = false;
                hero.RefreshNeiGongBagUI();
            });
            mainPanel.m_NeiGongCom.m_CancelBtn.self.onClick.Set(() => mainPanel.m_NeiGongCtrl.selectedIndex = 0);

            // The combo view opens from the hero card, the throwing-weapon view from the WQK
            // button, both only out of battle, as the bag.
            mainPanel.m_Hero.self.onClick.Set(() =>
            {
                // Both views refuse to open unless the hero is in its free state.
                if (!hero.IsFreeState())
                {
                    return;
                }
                mainPanel.m_EquipComboCtrl.selectedIndex = 1;
                hero.RefreshWeaponBagUI();
            });
            mainPanel.m_WQKBtn.self.onClick.Set(() =>
            {
                if (!hero.IsFreeState())
                {
                    return;
                }
                mainPanel.m_EquipComboCtrl.selectedIndex = 1;
                hero.RefreshCastWeaponBag();
                hero.RefreshCastWeaponList();
            });
            mainPanel.m_CastBtn.self.onClick.Set(hero.CastWeaponAttack);
            FUI_SkillConfigCom skillCom = mainPanel.m_SkillConfigCom;
            skillCom.m_WeaponComboList.onClickItem.Set(hero.OnClickCombo);
            skillCom.m_SkillList.onClickItem.Set(hero.OnClickZhaoShi);
            skillCom.m_DragCom.m_LeftPad.self.onDrop.Set(hero.OnLeftDrop);
            skillCom.m_DragCom.m_RightPad.self.onDrop.Set(hero.OnRightDrop);
            skillCom.m_DragCom.m_ThrowPad.self.onDrop.Set(hero.OnThrowDrop);
            // Dropping on a cancel pad only resets its drag controller.
            skillCom.m_DragCom.m_CancelPad.self.onDrop.Set(() => skillCom.m_DragCtrl.selectedIndex = 0);
            skillCom.m_CastDragCom.m_ThrowPad.self.onDrop.Set(hero.OnCastWeaponDrop);
            skillCom.m_CastDragCom.m_CancelPad.self.onDrop.Set(() => skillCom.m_CastDragCtrl.selectedIndex = 0);
            skillCom.m_CancelBtn.self.onClick.Set(() => mainPanel.m_EquipComboCtrl.selectedIndex = 0);

            FUI_GameOverCom gameOverCom = mainPanel.m_GameOverCom;
            gameOverCom.m_QuitBtn.self.onClick.Set(() =>
            {
                // Closing always hides the overlay; ResultCtrl 1 also resets the game.
                mainPanel.m_GameOverCtrl.selectedIndex = 0;
                if (gameOverCom.m_ResultCtrl.selectedIndex == 1)
                {
                    mainWave.ResetGame();
                }
            });
            // A failed run can be revived by a reward ad: full HP, and the battle goes on.
            gameOverCom.m_ADBtn.self.onClick.Set(() =>
            {
                // Ignored unless ResultCtrl is 1.
                if (gameOverCom.m_ResultCtrl.selectedIndex != 1)
                {
                    return;
                }
                CSJADComponentSystem.ShowRewardAd(CSJADComponent.Instance, () =>
                {
                    hero.Reborn();
                    // The fail flag is cleared and saved before the battle restarts, so the record
                    // no longer holds the run as failed.
                    GameRecordComponent.Instance.GameRecord.MapProgress.isFail = false;
                    GameRecordComponent.Instance.SaveGameRecord();
                    mainPanel.m_GameOverCtrl.selectedIndex = 0;
                    hero.StartBattle();
                });
            });
        }
    }
}
