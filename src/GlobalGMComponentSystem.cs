/*
 * Drives an in-game GM panel for adding materials, equipment and skills and for testing the hero,
 * levels and ads. Awake fills three lists from the material, equipment and skill config tables and
 * binds every button, but only in PC editor mode, so outside it the lists stay empty and no
 * handler is bound. Each list item carries its config id as data, and the Select handlers read it
 * back on click. ShowLog and SetReporterState toggle a log reporter object.
 */
using DG.Tweening;
using FairyGUI;
using Game;
using UnityEngine;

namespace ET
{
    public static class GlobalGMComponentSystem
    {
        public static void SelectMat(this GlobalGMComponent self, EventContext context)
        {
            var button = (GButton)context.data;
            var matId = (int)button.data;

            // Clicking a material only arms the add button: onClick.Set replaces the previous
            // handler, so the last selected material is the one added, and the count is parsed
            // from the popup title at click time, where a non-numeric title makes int.Parse throw.
            self.GMCom.m_AddMatBtn.self.onClick.Set(
                () =>
                {
                    var count = int.Parse(self.GMCom.m_MatCountPop.self.title);
                    WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, matId, count);
                    // After adding, the material counts on the wave and BXS views are refreshed so
                    // the new amount shows.
                    WJSSMainWaveComponentSystem.RefreshMatCount(WJSSMainWaveComponent.Instance);
                    WJSSBXSComponentSystem.RefreshBXSCount(WJSSBXSComponent.Instance);
                });
        }

        public static void SelectEquip(this GlobalGMComponent self, EventContext context)
        {
            var button = (GButton)context.data;
            var equipId = (int)button.data;
            // Each click adds one unit of the selected equipment.
            WJSSBagComponentSystem.AddEquipMat(WJSSBagComponent.Instance, equipId, 1);
        }

        public static void SelectSkill(this GlobalGMComponent self, EventContext context)
        {
            var button = (GButton)context.data;
            var skillId = (int)button.data;
            var config = WJSSSkillConfigCategory.Instance.Get(skillId);
            // SkillType 0 goes through AddNeiGong without a count; every other type is added as
            // one unit through AddZhaoShiMat.
            if (config.SkillType == 0)
            {
                WJSSBagComponentSystem.AddNeiGong(WJSSBagComponent.Instance, skillId);
            }
            else
            {
                WJSSBagComponentSystem.AddZhaoShiMat(WJSSBagComponent.Instance, skillId, 1);
            }
        }

        public static void ShowLog(this GlobalGMComponent self)
        {
            // Whether a ReporterGUI exists decides the toggle: with one, the reporter is hidden,
            // the GUI destroyed and the object deactivated; without one, the object is activated
            // first, then shown and given a new GUI.
            self.Reporter.TryGetComponent<ReporterGUI>(out var com);
            if (com)
            {
                self.Reporter.GetComponent<Reporter>().show = false;
                Object.DestroyImmediate(com);
                self.SetReporterState(false);
            }
            else
            {
                self.SetReporterState(true);
                self.Reporter.GetComponent<Reporter>().show = true;
                self.Reporter.AddComponent<ReporterGUI>();
            }
        }

        public static void SetReporterState(this GlobalGMComponent self, bool state)
        {
            // A missing Reporter makes this a no-op.
            if (self.Reporter == null)
            {
                return;
            }

            self.Reporter.gameObject.SetActive(state);
        }

        /// <summary>An item of a GM list: its title the name, its data the config id that the Select* handlers read.</summary>
        private static void AddItem(GList list, int id, string name)
        {
            var item = list.AddItemFromPool().asButton;
            item.data = id;
            item.title = name;
        }

        public class AwakeSystem : AwakeSystem<GlobalGMComponent>
        {
            public override void Awake(GlobalGMComponent self)
            {
                TestComponent testCom = Game.Scene.GetComponent<TestComponent>();
                // Outside PC editor mode Awake returns here, before any list or button is set up.
                if (!testCom.IsPCEditorMode)
                {
                    return;
                }

                foreach (var c in WJSSMatConfigCategory.Instance.GetAll().Values) AddItem(self.GMCom.m_MatList, c.Id, c.MatName);
                foreach (var c in WJSSEquipConfigCategory.Instance.GetAll().Values) AddItem(self.GMCom.m_EquipList, c.Id, c.EquipName);
                foreach (var c in WJSSSkillConfigCategory.Instance.GetAll().Values) AddItem(self.GMCom.m_SkillList, c.Id, c.SkillName);
                // onClickItem.Add appends a handler, unlike the onClick.Set calls below, which
                // replace any earlier one.
                self.GMCom.m_MatList.onClickItem.Add(self.SelectMat);
                self.GMCom.m_EquipList.onClickItem.Add(self.SelectEquip);
                self.GMCom.m_SkillList.onClickItem.Add(self.SelectSkill);
                self.GMCom.m_AddEquipCombo.self.onClick.Set(
                    () =>
                    {
                        WJSSHeroCardComponentSystem.AdvanceWeaponCombo(WJSSHeroCardComponent.Instance);
                    });
                self.GMCom.m_FullHP.self.onClick.Set(() =>
                {
                    var numCom = WJSSHeroCardComponent.Instance.CardEntity.numCom;
                    // Full HP is set by copying MaxHP into the HP base value.
                    numCom[NumericType.HPBase] = numCom[NumericType.MaxHP];
                });
                self.GMCom.m_AddGG.self.onClick.Set(() =>
                {
                    // The 100 goes onto the base value, not the final one.
                    WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuBase] += 100;
                });
                self.GMCom.m_AddWX.self.onClick.Set(() =>
                {
                    WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingBase] += 100;
                });
                self.GMCom.m_Dead.self.onClick.Set(() =>
                {
                    WJSSBattleDamageCalComponentSystem.Dead(WJSSHeroCardComponent.Instance.DamageCom);
                });
                self.GMCom.m_NextLevelBtn.self.onClick.Set(() =>
                {
                    WJSSMainWaveComponentSystem.GetInNextDoor(WJSSMainWaveComponent.Instance);
                });
                self.GMCom.m_LevelUp.self.onClick.Set(() =>
                {
                    WJSSHeroCardComponentSystem.AddLevel(WJSSHeroCardComponent.Instance);
                });
                self.GMCom.m_ADTestBtn.self.onClick.Set(() =>
                {
                    // The test button uses ForceShowRewardAd, so no daily counter or reward is
                    // touched.
                    CSJADComponent.Instance.ForceShowRewardAd(
                        () =>
                        {
                            Log.Debug("ad  success");
                        });
                });
            }
        }

        public class UpdateSystem : UpdateSystem<GlobalGMComponent>
        {
            public override void Update(GlobalGMComponent self)
            {
                #region E 助手模式下的 GM 调用（直接GM 调用）

                // Non-editor GM state returns early; Update does no other work.
                if (!TestComponent.Instance.IsPCEditorMode && GlobalGMComponent.isGMState)
                {
                    return;
                }

                #endregion
            }
        }
    }
}
