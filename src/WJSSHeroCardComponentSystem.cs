/*
 * Runs the player's hero card as static extension methods on WJSSHeroCardComponent. The component
 * holds the runtime state: lane, weapon combo lists, cast weapons, the NeiGong dictionary and
 * numeric bonuses. That state is mirrored into a HeroData record so it can be saved. Awake systems
 * build the card fresh or from a saved HeroData, and the move methods pick the card facing the
 * hero's lane and execute it. StartBattle runs a DOTween-timed loop that alternates hero and
 * monster strikes, with the hero drawing weapons from paired left and right combo lists in a fixed
 * order. The remaining methods rebuild FairyGUI bag, combo, cast and NeiGong lists, handle
 * drag-and-drop onto combo slots, and move level and NeiGong bonuses in and out of the card's
 * numeric component, with each completed drop ending in SaveMainCard.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

namespace ET
{
    public static class WJSSHeroCardComponentSystem
    {
        /// <summary>
        /// Shifts the hero one lane left (dir -1) or right (any other dir), animates the card there
        /// and executes whatever card now faces it. For example, from lane 1 with dir -1, TargetPos
        /// becomes 0, StartEquipIndex 0 and NextIsLeft true, so the next battle opens with a left
        /// weapon.
        /// </summary>
        public static void HorizontalMove(this WJSSHeroCardComponent self, int dir)
        {
            // A move past either edge is dropped, so TargetPos stays in range. The rest of the
            // method still runs, re-executing the card in the unchanged lane.
            if (self.TargetPos + dir >= 0 && self.TargetPos + dir < CommonValue.RowX.Length)
            {
                self.TargetPos += dir;
            }
            // Set from the direction even when the lane did not change, so the last attempted
            // direction picks which hand strikes first.
            self.data.StartEquipIndex = dir == -1 ? 0 : 1;
            self.NextIsLeft = self.data.StartEquipIndex == 0;
            self.faceCard = WJSSMainWaveComponentSystem.GetFaceCard(WJSSMainWaveComponent.Instance, self.TargetPos);
            // The tween starts from the lane saved in data.Pos and not from TargetPos. data.Pos
            // only follows TargetPos when SaveHeroData runs.
            self.from = new Vector3(CommonValue.HeroRowX[self.data.Pos], self.HeroCard.self.position.y);
            self.to = new Vector3(CommonValue.HeroRowX[self.TargetPos], self.HeroCard.self.position.y);
            // DOTween animates the from field through the getter and setter, and OnUpdate copies
            // each interpolated value onto the card, so the slide takes 0.15 seconds.
            self.MoveTween = DOTween.To(() => { return self.from; }, (x) => { self.from = x; }, self.to, 0.15f).OnUpdate(() =>
            {
                self.HeroCard.self.position = self.from;
            });
            WJSSMainWaveComponentSystem.HideAllKBPrize(WJSSMainWaveComponent.Instance);
            // Runs on the same frame the slide starts, without waiting for the tween to finish.
            WJSSBlockCardEntitySystem.Excute(self.faceCard);
        }

        /// <summary>
        /// Re-runs the card in the current lane without moving: NextIsLeft is re-derived from the
        /// stored StartEquipIndex, and the face card is fetched again before it is executed.
        /// </summary>
        public static void VerticalMove(this WJSSHeroCardComponent self, int dir)
        {
            WJSSMainWaveComponentSystem.HideAllKBPrize(WJSSMainWaveComponent.Instance);
            self.NextIsLeft = self.data.StartEquipIndex == 0;
            self.faceCard = WJSSMainWaveComponentSystem.GetFaceCard(WJSSMainWaveComponent.Instance, self.TargetPos);
            // 执行方块逻辑
            WJSSBlockCardEntitySystem.Excute(self.faceCard);
        }

        public class AwakeInitSystem : AwakeSystem<WJSSHeroCardComponent>
        {
            /// <summary>
            /// InitHeroCard must run first because it sets CardEntity, HeroCard, NeiGongDict and
            /// the lists that the later calls use. InitHeroData applies level 1 bonuses before
            /// InitNeiGongDict adds NeiGong bonuses on top.
            /// </summary>
            public override void Awake(WJSSHeroCardComponent self)
            {
                // A new hero starts in the middle lane, as after Reset.
                GameRecordComponent.Instance.GameRecord.HeroData.Pos = 1;
                self.InitHeroCard(GameRecordComponent.Instance.GameRecord.HeroData);
                WJSSBlockCardEntitySystem.InitHeroNum(self.CardEntity, 1001);
                self.InitHeroData();
                self.InitNeiGongDict();
                self.RefreshCard();
            }
        }

        public class AwakeRecordSystem : AwakeSystem<WJSSHeroCardComponent, HeroData>
        {
            /// <summary>
            /// Rebuilds a hero from a saved record. The level config id is Level + 1000, so a level
            /// 3 hero applies config 1003. The saved equip pairs are then re-attached in their
            /// saved order.
            /// </summary>
            public override void Awake(WJSSHeroCardComponent self, HeroData data)
            {
                self.InitHeroCard(data);
                WJSSBlockCardEntitySystem.InitHeroNumByRecord(self.CardEntity, 1001, data);
                self.SetHeroLevelNum(data.Level + 1000);
                self.InitNeiGongDict();
                // The level and NeiGong bonuses raise MaxHP and HP with it, so the saved HP is
                // set again last.
                self.CardEntity.numCom.Set(NumericType.HPBase, data.HeroBaseProDict[(int)NumericType.HPBase]);
                // Left and right entries are paired by index. The right list must hold at least as
                // many entries as the left one, or indexing it throws.
                for (int i = 0; i < data.LeftEquipList.Count; i++)
                {
                    self.AddLeftWeapon(data.LeftEquipList[i]);
                    self.AddRightWeapon(data.RightEquipList[i]);
                }
                self.RefreshCard();
            }
        }

        /// <summary>
        /// Wires the component to its parent entity, the main panel's hero and skill widgets, and a
        /// new damage component. It also stores itself as the static Instance that other methods
        /// here read through WJSSHeroCardComponent.Instance.
        /// </summary>
        private static void InitHeroCard(this WJSSHeroCardComponent self, HeroData data)
        {
            WJSSHeroCardComponent.Instance = self;
            self.CardEntity = self.GetParent<WJSSBlockCardEntity>();
            self.HeroCard = FUI_MainPanelComponent.Instance.mainPanel.m_Hero;
            self.EquipSkillCom = FUI_MainPanelComponent.Instance.mainPanel.m_SkillConfigCom;
            self.data = data;
            self.DamageCom = self.CardEntity.AddComponent<WJSSBattleDamageCalComponent>();
            // Hero death reported through the damage component goes straight to the game failure
            // path.
            self.DamageCom.DeadAction = _ => WJSSGameComponentSystem.GameFail(WJSSGameComponent.Instance);
            self.LeftWeaponComList = new List<WJSSEquipComboEntity>();
            self.RightWeaponComList = new List<WJSSEquipComboEntity>();
            self.NeiGongDict = new Dictionary<int, SkillData>();
            // The highest level equals the number of level config rows. AddExp and AddLevel stop
            // once data.Level reaches it.
            self.maxLevel = WJSSLevelExpConfigCategory.Instance.GetAll().Count;
            self.TargetPos = data.Pos;
            // Places the card at its saved lane at once, with no tween.
            self.HeroCard.self.position = new Vector3(CommonValue.HeroRowX[data.Pos], self.HeroCard.self.position.y);
            // Lets code holding only the entity refresh this card's HP bar.
            self.CardEntity.RefreshCard = self.RefreshCard;
        }

        /// <summary>
        /// Starts an automatic fight against the monster in self.faceCard, which must already be
        /// set by a move and must carry a WJSSMonsterCardComponent. BattleWeaponIndex restarts at
        /// 0, while NextIsLeft keeps the value left by the last move or combo wrap.
        /// </summary>
        public static void StartBattle(this WJSSHeroCardComponent self)
        {
            self.ResetWeaponInfo();
            int start = 0;
            int end = 1;
            bool monsterTurn = false;
            WJSSMonsterCardComponent monsterCard = self.faceCard.GetComponent<WJSSMonsterCardComponent>();
            // The cast weapon button appears only at GameDegree 2 or higher. It also needs at
            // least one cast weapon (see ShowCastBtn).
            if (GameRecordComponent.Instance.GameRecord.GameDegree >= 2)
            {
                self.ShowCastBtn();
            }
            // The 0-to-1 int tween is used only as a repeating timer. Each completed step is one
            // turn, its length comes from the chosen battle speed, and SetLoops(-1) keeps it
            // running until one of the Kill calls below. monsterTurn starts false, so the hero
            // always strikes first.
            self.AttackLoopTween = DOTween.To(() => { return start; }, (x) => { start = x; }, end, CommonValue.BattleSpeedArr[GameRecordComponent.Instance.FlagRecord.battleSpeed]).SetLoops(-1).OnStepComplete(() =>
            {
                // Monster's step: the flag flips back first, so the next step is the hero's
                // whatever happens below.
                if (monsterTurn)
                {
                    monsterTurn = false;
                    // The monster can already be dead here from a cast weapon fired between steps.
                    // The fight then ends as a win.
                    if (monsterCard.DamageCom.isDead)
                    {
                        self.AttackLoopTween?.Kill();
                        WJSSBattleInfoComponentSystem.TurnOver(WJSSBattleInfoComponent.Instance);
                        WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
                        return;
                    }
                    var response = WJSSMonsterCardComponentSystem.AttackOnce(monsterCard);
                    // An invalid monster attack that also reports the hero dead ends in failure.
                    // An invalid attack without a death just skips this step, and the loop
                    // continues.
                    if (!response.isValid)
                    {
                        if (response.isDead)
                        {
                            WJSSGameComponentSystem.LevelDeadCountSync(WJSSGameComponent.Instance, GameRecordComponent.Instance.GameRecord.MapProgress.mapId);
                            WJSSBattleInfoComponentSystem.ResetCacheState(WJSSBattleInfoComponent.Instance);
                            self.AttackLoopTween?.Kill();
                            WJSSGameComponentSystem.GameFail(WJSSGameComponent.Instance);
                        }
                        return;
                    }
                    // The monster's hit is shown on the hero's own damage list.
                    self.ShowDamageTip(response);
                    if (response.isDead)
                    {
                        WJSSGameComponentSystem.LevelDeadCountSync(WJSSGameComponent.Instance, GameRecordComponent.Instance.GameRecord.MapProgress.mapId);
                        WJSSBattleInfoComponentSystem.ResetCacheState(WJSSBattleInfoComponent.Instance);
                        //结束战斗循环并显示失败界面
                        self.AttackLoopTween?.Kill();
                        WJSSGameComponentSystem.GameFail(WJSSGameComponent.Instance);
                        return;
                    }
                }
                else
                {
                    // Hero's step: this dead check also catches a monster killed by a cast weapon
                    // since the last step.
                    monsterTurn = true;
                    if (monsterCard.DamageCom.isDead)
                    {
                        self.AttackLoopTween?.Kill();
                        WJSSBattleInfoComponentSystem.TurnOver(WJSSBattleInfoComponent.Instance);
                        WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
                        return;
                    }
                    // Both an invalid hero attack and a kill end the loop through the same win
                    // path: TurnOver, then MoveDownTween.
                    var response = self.AttackOnce();
                    if (!response.isValid)
                    {
                        self.AttackLoopTween?.Kill();
                        WJSSBattleInfoComponentSystem.TurnOver(WJSSBattleInfoComponent.Instance);
                        WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
                        return;
                    }
                    if (response.isDead)
                    {
                        self.AttackLoopTween?.Kill();
                        WJSSBattleInfoComponentSystem.TurnOver(WJSSBattleInfoComponent.Instance);
                        WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
                        return;
                    }
                }
            }).OnKill(() =>
            {
                // Runs on every Kill of the loop, including the one in Reset, so the cast button
                // never outlives the fight.
                self.HideCastBtn();
            });
        }

        /// <summary>
        /// Performs one hero strike. It takes the weapon from GetNextWeapon, lets that weapon shape
        /// the base Damage stat, applies the battle-wide bonuses and hands the request to the face
        /// card's damage component. It then records the strike and advances to the next weapon.
        /// </summary>
        public static AttackDataResponse AttackOnce(this WJSSHeroCardComponent self)
        {
            var weapon = self.GetNextWeapon();
            // 初始化触招信息
            var chuzhao = weapon.StartCombo();
            //从武器开始计算伤害
            AttackDataRequest req = new AttackDataRequest();
            req.from = self.CardEntity;
            req.to = self.faceCard;
            req.DamageType = DamageType.Normal;
            req.CanCritical = false;
            // The starting damage is the hero's total Damage stat, before the weapon adjusts it.
            req.Damage = (int)self.CardEntity.numCom[NumericType.Damage];

            // 按照伤害数值以及连招、招势计算单次攻击的伤害
            req = weapon.Attack(req);
            // 战斗上下文的影响
            // 总的加伤数值和加伤百分比
            int add = WJSSBattleInfoComponentSystem.GetDamageAddNum(WJSSBattleInfoComponent.Instance);
            int pct = WJSSBattleInfoComponentSystem.GetDamagePctNum(WJSSBattleInfoComponent.Instance);
            // The flat bonus is added before the percent. With Damage 50, add 10 and pct 20 this
            // gives 60 * 120 / 100 = 72. Integer division truncates, so 55 with pct 15 gives 6325
            // / 100 = 63.
            req.Damage = (req.Damage + add) * (100 + pct) / 100;
            req = WJSSBattleInfoComponentSystem.RequestHandle(WJSSBattleInfoComponent.Instance, req);
            AttackDataResponse response = WJSSBattleDamageCalComponentSystem.TakeDamage(self.faceCard.GetComponent<WJSSBattleDamageCalComponent>(), req);
            WJSSMainWaveCardLogicComponentSystem.ShowDamageTip(self.faceCard.mainWaveLogic, response);

            // Records the request damage after RequestHandle, not the amount reported back in the
            // response.
            chuzhao.Damage = req.Damage;
            WJSSBattleInfoComponentSystem.AddChuZhao(WJSSBattleInfoComponent.Instance, chuzhao);
            // Must come after AddChuZhao so the battle info sees this strike before the weapon
            // order advances.
            self.ChuZhaoEnd(chuzhao);
            return response;
        }

        /// <summary>
        /// Opens the cast panel at the first cast weapon. With an empty cast list it does nothing,
        /// so the panel stays hidden.
        /// </summary>
        public static void ShowCastBtn(this WJSSHeroCardComponent self)
        {
            if (self.data.CastWeaponList.Count <= 0)
            {
                return;
            }
            self.CastWeaponIndex = 0;
            self.RefreshCastBtnInfo();
            FUI_MainPanelComponent.Instance.mainPanel.m_CastStateCtrl.selectedIndex = 1;
        }

        public static void HideCastBtn(this WJSSHeroCardComponent self)
        {
            self.CastWeaponIndex = 0;
            FUI_MainPanelComponent.Instance.mainPanel.m_CastStateCtrl.selectedIndex = 0;
        }

        /// <summary>
        /// Labels the cast button with the selected weapon's name, remaining uses and config
        /// damage. CastWeaponIndex must be a valid index into CastWeaponList.
        /// </summary>
        public static void RefreshCastBtnInfo(this WJSSHeroCardComponent self)
        {
            if (self.data.CastWeaponList.Count <= 0)
            {
                FUI_MainPanelComponent.Instance.mainPanel.m_CastBtn.m_title.text = "无";
                return;
            }
            var castEquipData = self.data.CastWeaponList[self.CastWeaponIndex];
            var equipConfig = WJSSEquipConfigCategory.Instance.Get(castEquipData.equipId);
            FUI_MainPanelComponent.Instance.mainPanel.m_CastBtn.m_title.text = equipConfig.EquipName + "x" + castEquipData.leftCastCount + " 伤害:" + equipConfig.Damage;
        }

        /// <summary>
        /// Fires the selected cast weapon once while the battle loop is running. It does nothing if
        /// the hero is dead, no loop is active, the face card is missing or dead, or no cast weapon
        /// remains.
        /// </summary>
        public static void CastWeaponAttack(this WJSSHeroCardComponent self)
        {
            if (self.DamageCom.isDead)
            {
                return;
            }
            // IsActive on the DOTween extension also covers a loop that was never created or has
            // been killed.
            if (!self.AttackLoopTween.IsActive())
            {
                return;
            }
            if (self.faceCard == null || self.faceCard.IsDead())
            {
                return;
            }
            if (self.data.CastWeaponList.Count <= 0)
            {
                return;
            }

            var castEquipData = self.data.CastWeaponList[self.CastWeaponIndex];
            var equipConfig = WJSSEquipConfigCategory.Instance.Get(castEquipData.equipId);

            //从武器开始计算伤害
            AttackDataRequest req = new AttackDataRequest();
            req.from = self.CardEntity;
            req.to = self.faceCard;
            req.DamageType = DamageType.Normal;
            req.CanCritical = false;
            // Cast damage comes from the weapon config alone and ignores the hero's Damage stat
            // and combo order.
            req.Damage = equipConfig.Damage;

            // 战斗上下文的影响
            // 总的加伤数值和加伤百分比
            int add = WJSSBattleInfoComponentSystem.GetCastDamageAddNum(WJSSBattleInfoComponent.Instance, equipConfig);
            int pct = WJSSBattleInfoComponentSystem.GetCastDamagePctNum(WJSSBattleInfoComponent.Instance, equipConfig);
            // Same flat-then-percent formula as AttackOnce, but it uses the cast-specific bonus
            // lookups for this config.
            req.Damage = (req.Damage + add) * (100 + pct) / 100;
            req = WJSSBattleInfoComponentSystem.RequestHandle(WJSSBattleInfoComponent.Instance, req);
            AttackDataResponse response = WJSSBattleDamageCalComponentSystem.TakeDamage(self.faceCard.GetComponent<WJSSBattleDamageCalComponent>(), req);
            WJSSMainWaveCardLogicComponentSystem.ShowDamageTip(self.faceCard.mainWaveLogic, response);

            //扣除使用次数
            castEquipData.leftCastCount--;
            // A weapon with its last use spent leaves the list. The saved HeroData shares this
            // list, so the removal is kept.
            if (castEquipData.leftCastCount <= 0)
            {
                self.data.CastWeaponList.Remove(castEquipData);
            }
            //更换攻击武器
            if (self.data.CastWeaponList.Count == 0)
            {
                self.CastWeaponIndex = 0;
            }
            else
            {
                // Rotates to the next cast weapon with wrap-around. With three entries and index
                // 2, the index becomes (2 + 1) % 3 = 0.
                self.CastWeaponIndex++;
                self.CastWeaponIndex %= self.data.CastWeaponList.Count;
            }
            self.RefreshCastBtnInfo();
        }

        /// <summary>
        /// Advances the strike order after each hero attack. The hand alternates every strike and
        /// BattleWeaponIndex counts strikes. After 2 * combo-count strikes the order restarts from
        /// the hand chosen by StartEquipIndex, so each combo pair is used twice per cycle.
        /// </summary>
        public static void ChuZhaoEnd(this WJSSHeroCardComponent self, ChuZhaoInfoEntity info)
        {
            WJSSBattleInfoComponentSystem.ChuZhaoEnd(WJSSBattleInfoComponent.Instance, info);
            self.NextIsLeft = !self.NextIsLeft;
            self.BattleWeaponIndex++;
            // Example with two combos and StartEquipIndex 0: indices 0 to 3 give L0, R0, L1, R1.
            // At index 4 the order resets to 0 with NextIsLeft true. With StartEquipIndex 1 the
            // cycle is R0, L0, R1, L1.
            if (self.BattleWeaponIndex >= self.RightWeaponComList.Count * 2)
            {
                self.NextIsLeft = self.data.StartEquipIndex == 0;
                self.BattleWeaponIndex = 0;
            }
        }

        /// <summary>
        /// Picks the weapon for the current strike. Both combo lists must hold an entry at
        /// BattleWeaponIndex / 2, which Reset and AdvanceWeaponCombo keep true by always adding
        /// pairs.
        /// </summary>
        public static WJSSEquipComboEntity GetNextWeapon(this WJSSHeroCardComponent self)
        {
            WJSSEquipComboEntity weapon;
            // 首先获取当前武器
            int comboIndex = self.BattleWeaponIndex / 2;
            if (self.NextIsLeft)
            {
                weapon = self.LeftWeaponComList[comboIndex];
            }
            else
            {
                weapon = self.RightWeaponComList[comboIndex];
            }

            return weapon;
        }

        /// <summary>
        /// Only the strike counter is reset. NextIsLeft keeps whatever the move or last wrap set.
        /// </summary>
        public static void ResetWeaponInfo(this WJSSHeroCardComponent self)
        {
            // 战斗信息重置
            self.BattleWeaponIndex = 0;
        }

        /// <summary>
        /// Routes the popup to the list on the weapon's own side.
        /// </summary>
        public static void ShowWeaponTip(this WJSSHeroCardComponent self, WJSSEquipComboEntity weapon)
        {
            self.ShowWeaponTip(weapon.isLeft ? self.HeroCard.m_LeftWeaponList : self.HeroCard.m_RightWeaponList, weapon);
        }

        public static void ShowWeaponTip(this WJSSHeroCardComponent self, GList list, WJSSEquipComboEntity weapon)
        {
            var weaponTipCom = list.AddItemFromPool().asCom;
            GTextField weaponTip = (GTextField)weaponTipCom.GetChild("EquipTip");
            GTextField skillTip = (GTextField)weaponTipCom.GetChild("SkillTip");
            weaponTip.text = weapon.equipConfig.EquipName;
            if (weapon.skill != null)
            {
                skillTip.text = weapon.skill.skill.SkillName;
            }
            else
            {
                skillTip.text = string.Empty;
            }
            // The item comes from a pool, so any transition still running on it is stopped first.
            // The callback returns the item to the pool once the effect ends.
            FairyGUI.Transition trans = weaponTipCom.GetTransition("EffectTween");
            trans.Stop();
            trans.Play(() =>
            {
                list.RemoveChildToPool(weaponTipCom);
            });
        }

        /// <summary>
        /// Rebuilds the loadout screen from the bag in three passes: owned equipment, owned skills
        /// of SkillType 1, and one row per combo pair. Entries with a count of zero or less are
        /// skipped.
        /// </summary>
        public static void RefreshWeaponBagUI(this WJSSHeroCardComponent self)
        {
            self.EquipSkillCom.m_CastWeaponCtrl.selectedIndex = 0;
            self.EquipSkillCom.m_EquipList.RemoveChildrenToPool();
            self.EquipSkillCom.m_SkillList.RemoveChildrenToPool();
            foreach (var item in WJSSBagComponent.Instance.bagData.EquipResCountDic)
            {
                if (item.Value <= 0)
                {
                    continue;
                }
                var weaponItem = self.EquipSkillCom.m_EquipList.AddItemFromPool().asCom;
                weaponItem.draggable = true;
                GTextField titleText = (GTextField)weaponItem.GetChild("title");
                GTextField countText = (GTextField)weaponItem.GetChild("Count");
                GTextField descText = (GTextField)weaponItem.GetChild("Desc");
                var config = WJSSEquipConfigCategory.Instance.Get(item.Key);
                titleText.text = config.EquipName;
                countText.text = item.Value.ToString();
                descText.text = "攻击 :" + config.Damage;
                // The item's data holds the equip config id, which the drop handlers read back as
                // configId.
                weaponItem.data = item.Key;
                // Set replaces any handler left on a pooled item, so reused items do not stack
                // drag callbacks.
                weaponItem.onDragStart.Set((FairyGUI.EventContext context) =>
                {
                    self.OnDragWeaponStart(context, weaponItem);
                });
            }
            foreach (var item in WJSSBagComponent.Instance.bagData.ZhaoShiResCountDic)
            {
                if (item.Value <= 0)
                {
                    continue;
                }
                var config = WJSSSkillConfigCategory.Instance.Get(item.Key);
                // Only skills of SkillType 1 are offered for combo slots.
                if (config.SkillType != 1)
                {
                    continue;
                }
                var skillItem = self.EquipSkillCom.m_SkillList.AddItemFromPool().asCom;
                skillItem.draggable = true;
                GTextField titleText = (GTextField)skillItem.GetChild("title");
                GTextField countText = (GTextField)skillItem.GetChild("Count");
                titleText.text = config.SkillName;
                countText.text = item.Value.ToString();
                skillItem.data = item.Key;
                skillItem.onDragStart.Set((FairyGUI.EventContext context) =>
                {
                    self.OnDragSkillStart(context, skillItem);
                });
            }
            // Rows are built from LeftEquipList, and RightEquipList is read at the same index, so
            // both lists must stay the same length.
            self.EquipSkillCom.m_WeaponComboList.RemoveChildrenToPool();
            for (int i = 0; i < self.data.LeftEquipList.Count; i++)
            {
                int index = i;
                var comboItem = self.EquipSkillCom.m_WeaponComboList.AddItemFromPool().asCom;
                // The row's data is the combo index, which OnClickCombo and the drop handlers use
                // to address both lists.
                comboItem.data = index;
                GTextField leftEquip = (GTextField)comboItem.GetChild("LeftEquip");
                GTextField rightEquip = (GTextField)comboItem.GetChild("RightEquip");
                GTextField leftSkill = (GTextField)comboItem.GetChild("LeftSkill");
                GTextField rightSkill = (GTextField)comboItem.GetChild("RightSkill");
                GTextField comboNum = (GTextField)comboItem.GetChild("ComboNum");
                GTextField leftDesc = (GTextField)comboItem.GetChild("LeftDesc");
                GTextField rightDesc = (GTextField)comboItem.GetChild("RightDesc");
                comboNum.text = (index + 1).ToString();
                var leftEquipData = self.data.LeftEquipList[index];
                var leftEquipConfig = WJSSEquipConfigCategory.Instance.Get(leftEquipData.equipId);
                leftEquip.text = leftEquipConfig.EquipName;
                leftDesc.text = "攻击 " + leftEquipConfig.Damage;
                if (leftEquipData.skill == null)
                {
                    leftSkill.text = string.Empty;
                }
                else
                {
                    var leftSkillConfig = WJSSSkillConfigCategory.Instance.Get(leftEquipData.skill.ConfigId);
                    leftSkill.text = leftSkillConfig.SkillName;
                }

                var rightEquipData = self.data.RightEquipList[index];
                var rightEquipConfig = WJSSEquipConfigCategory.Instance.Get(rightEquipData.equipId);
                rightEquip.text = rightEquipConfig.EquipName;
                rightDesc.text = "攻击 " + rightEquipConfig.Damage;
                if (rightEquipData.skill == null)
                {
                    rightSkill.text = string.Empty;
                }
                else
                {
                    var rightSkillConfig = WJSSSkillConfigCategory.Instance.Get(rightEquipData.skill.ConfigId);
                    rightSkill.text = rightSkillConfig.SkillName;
                }
            }
        }

        /// <summary>
        /// Rebuilds only the equipment list, switched into the cast weapon mode, where drags start
        /// cast drops instead of combo slot drops.
        /// </summary>
        public static void RefreshCastWeaponBag(this WJSSHeroCardComponent self)
        {
            self.EquipSkillCom.m_ListCtrl.selectedIndex = 0;
            self.EquipSkillCom.m_CastWeaponCtrl.selectedIndex = 1;
            self.EquipSkillCom.m_EquipList.RemoveChildrenToPool();
            foreach (var item in WJSSBagComponent.Instance.bagData.EquipResCountDic)
            {
                if (item.Value <= 0)
                {
                    continue;
                }
                var weaponItem = self.EquipSkillCom.m_EquipList.AddItemFromPool().asCom;
                weaponItem.draggable = true;
                GTextField titleText = (GTextField)weaponItem.GetChild("title");
                GTextField countText = (GTextField)weaponItem.GetChild("Count");
                GTextField descText = (GTextField)weaponItem.GetChild("Desc");
                var config = WJSSEquipConfigCategory.Instance.Get(item.Key);
                titleText.text = config.EquipName;
                countText.text = item.Value.ToString();
                descText.text = "攻击 :" + config.Damage;
                weaponItem.data = item.Key;
                // Unlike RefreshWeaponBagUI, this routes drags to OnDragCastWeaponStart, which
                // opens the cast drop area.
                weaponItem.onDragStart.Set((FairyGUI.EventContext context) =>
                {
                    self.OnDragCastWeaponStart(context, weaponItem);
                });
            }
        }

        /// <summary>
        /// Shows the description of the skill whose config id is stored on the clicked item.
        /// </summary>
        public static void OnClickZhaoShi(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            GComponent com = (GComponent)context.data;
            self.ShowZhaoShiDesc((int)com.data);
        }

        /// <summary>
        /// Starts an equipment drag (DragType 0) and opens the left and right drop areas through
        /// DragCtrl.
        /// </summary>
        public static void OnDragWeaponStart(this WJSSHeroCardComponent self, FairyGUI.EventContext context, GComponent listItem)
        {
            self.DragType = 0;
            // Stops FairyGUI's built-in drag so DragDropManager can drag a proxy instead. The list
            // item becomes the drag data that drop handlers receive as context.data.
            context.PreventDefault();
            DragDropManager.inst.StartDrag(null, "ui://hk794iywdq26aq", listItem, (int)context.data);
            self.EquipSkillCom.m_DragCtrl.selectedIndex = 1;
        }

        public static void OnDragCastWeaponStart(this WJSSHeroCardComponent self, FairyGUI.EventContext context, GComponent listItem)
        {
            self.DragType = 0;
            context.PreventDefault();
            DragDropManager.inst.StartDrag(null, "ui://hk794iywdq26aq", listItem, (int)context.data);
            self.EquipSkillCom.m_CastDragCtrl.selectedIndex = 1;
        }

        /// <summary>
        /// Skill drags set DragType 1, which sends drops to the skill-binding branches, and show
        /// the dragged skill's description right away.
        /// </summary>
        public static void OnDragSkillStart(this WJSSHeroCardComponent self, FairyGUI.EventContext context, GComponent listItem)
        {
            self.DragType = 1;
            context.PreventDefault();
            DragDropManager.inst.StartDrag(null, "ui://hk794iywdq26aq", listItem, (int)context.data);
            self.EquipSkillCom.m_DragCtrl.selectedIndex = 1;
            int configId = (int)listItem.data;
            self.ShowZhaoShiDesc(configId);
        }

        public static void ShowZhaoShiDesc(this WJSSHeroCardComponent self, int configId)
        {
            var skillConfig = WJSSSkillConfigCategory.Instance.Get(configId);
            self.EquipSkillCom.m_SkillDesc.text = skillConfig.SkillName + ":" + skillConfig.SkillDesc;
        }

        /// <summary>
        /// Binds the dragged equipment or skill to the left slot of the combo row chosen in
        /// OnClickCombo. Without a chosen row it warns and closes the drop areas without saving.
        /// </summary>
        public static void OnLeftDrop(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            if (self.SelectEquipCombo == null)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "未选择出招");
                self.EquipSkillCom.m_DragCtrl.selectedIndex = 0;
                return;
            }
            // The selected row's data is the combo index set in RefreshWeaponBagUI.
            int comboIndex = (int)self.SelectEquipCombo.data;
            GComponent listItem = (GComponent)context.data;
            var combo = self.LeftWeaponComList[comboIndex];
            int configId = (int)listItem.data;
            if (self.DragType == 0)
            {
                var comboData = self.data.LeftEquipList[comboIndex];
                comboData.equipId = configId;
                combo.BindEquip(configId);

                // One bag unit is spent per placement. The list item is pooled away when the count
                // reaches zero, otherwise its count label is updated in place.
                WJSSBagComponentSystem.CostEquipMat(WJSSBagComponent.Instance, comboData.equipId, 1);
                int leftCount = WJSSBagComponentSystem.GetLeftEquipMatCount(WJSSBagComponent.Instance, comboData.equipId);
                if (leftCount <= 0)
                {
                    self.EquipSkillCom.m_EquipList.RemoveChildToPool(listItem);
                }
                else
                {
                    ((GTextField)listItem.GetChild("Count")).text = leftCount.ToString();
                }

                var selectedCom = self.SelectEquipCombo.asCom;
                var leftEquip = (GTextField)selectedCom.GetChild("LeftEquip");
                var leftDesc = (GTextField)selectedCom.GetChild("LeftDesc");
                var equipConfig = WJSSEquipConfigCategory.Instance.Get(comboData.equipId);
                leftEquip.text = equipConfig.EquipName;
                leftDesc.text = "攻击 " + equipConfig.Damage;
            }
            else
            {
                // 技能放置
                combo.BindSkill(configId);
                // Only the remaining skill count is read here, then used to update or remove the
                // list item.
                int leftCount = WJSSBagComponentSystem.GetLeftZhaoShiMatCount(WJSSBagComponent.Instance, configId);
                if (leftCount <= 0)
                {
                    self.EquipSkillCom.m_SkillList.RemoveChildToPool(listItem);
                }
                else
                {
                    ((GTextField)listItem.GetChild("Count")).text = leftCount.ToString();
                }
                // 显示
                var leftSkill = (GTextField)self.SelectEquipCombo.asCom.GetChild("LeftSkill");
                var skillConfig = WJSSSkillConfigCategory.Instance.Get(configId);
                leftSkill.text = skillConfig.SkillName;
            }

            // Closes the drop areas and saves so the new binding persists.
            self.EquipSkillCom.m_DragCtrl.selectedIndex = 0;
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// Mirror of OnLeftDrop for the right slot of the selected combo row, with the same
        /// selection guard, bag cost and save.
        /// </summary>
        public static void OnRightDrop(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            if (self.SelectEquipCombo == null)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "未选择出招");
                self.EquipSkillCom.m_DragCtrl.selectedIndex = 0;
                return;
            }
            FairyGUI.GComponent selectedCom = self.SelectEquipCombo.asCom;
            int comboIndex = (int)self.SelectEquipCombo.data;
            GComponent listItem = (GComponent)context.data;
            var combo = self.RightWeaponComList[comboIndex];
            int configId = (int)listItem.data;
            if (self.DragType == 0)
            {
                combo.BindEquip(configId);

                var comboData = self.data.RightEquipList[comboIndex];
                comboData.equipId = configId;
                WJSSBagComponentSystem.CostEquipMat(WJSSBagComponent.Instance, comboData.equipId, 1);
                int leftCount = WJSSBagComponentSystem.GetLeftEquipMatCount(WJSSBagComponent.Instance, comboData.equipId);
                if (leftCount <= 0)
                {
                    self.EquipSkillCom.m_EquipList.RemoveChildToPool(listItem);
                }
                else
                {
                    ((GTextField)listItem.GetChild("Count")).text = leftCount.ToString();
                }

                var rightEquip = (GTextField)selectedCom.GetChild("RightEquip");
                var rightDesc = (GTextField)selectedCom.GetChild("RightDesc");
                var equipConfig = WJSSEquipConfigCategory.Instance.Get(comboData.equipId);
                rightEquip.text = equipConfig.EquipName;
                rightDesc.text = "攻击 " + equipConfig.Damage;
            }
            else
            {
                // 技能放置
                Log.Debug("技能");
                combo.BindSkill(configId);
                int leftCount = WJSSBagComponentSystem.GetLeftZhaoShiMatCount(WJSSBagComponent.Instance, configId);
                if (leftCount <= 0)
                {
                    self.EquipSkillCom.m_SkillList.RemoveChildToPool(listItem);
                }
                else
                {
                    ((GTextField)listItem.GetChild("Count")).text = leftCount.ToString();
                }
                // 显示
                var rightSkill = (GTextField)selectedCom.GetChild("RightSkill");
                var skillConfig = WJSSSkillConfigCategory.Instance.Get(configId);
                rightSkill.text = skillConfig.SkillName;
            }

            self.EquipSkillCom.m_DragCtrl.selectedIndex = 0;
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// Discards the whole remaining stack of the dragged equipment or skill from the bag and
        /// removes its list item.
        /// </summary>
        public static void OnThrowDrop(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            GComponent com = (GComponent)context.data;
            if (self.DragType == 0)
            {
                int equipId = (int)com.data;
                int leftCount = WJSSBagComponentSystem.GetLeftEquipMatCount(WJSSBagComponent.Instance, equipId);
                if (leftCount > 0)
                {
                    // A zero or negative count costs nothing, but the list item is still removed.
                    WJSSBagComponentSystem.CostEquipMat(WJSSBagComponent.Instance, equipId, leftCount);
                }
                self.EquipSkillCom.m_EquipList.RemoveChildToPool(com);
            }
            else
            {
                Log.Debug("技能");
                int configId = (int)com.data;
                int leftCount = WJSSBagComponentSystem.GetLeftZhaoShiMatCount(WJSSBagComponent.Instance, configId);
                if (leftCount > 0)
                {
                    WJSSBagComponentSystem.CostZhaoShiMat(WJSSBagComponent.Instance, configId, leftCount);
                }
                self.EquipSkillCom.m_SkillList.RemoveChildToPool(com);
            }


            // Both drop controllers are closed because items can be thrown while the combo list or
            // the cast list is showing.
            self.EquipSkillCom.m_DragCtrl.selectedIndex = 0;
            self.EquipSkillCom.m_CastDragCtrl.selectedIndex = 0;
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// Records the clicked combo row for later drops and shows both slots' skill texts, left
        /// first, each only if that slot has a skill.
        /// </summary>
        public static void OnClickCombo(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            var item = (GObject)context.data;
            self.SelectEquipCombo = item;
            int comboIndex = (int)item.data;
            var leftCombo = self.LeftWeaponComList[comboIndex];
            var rightCombo = self.RightWeaponComList[comboIndex];
            string desc = string.Empty;
            if (leftCombo.skill != null)
            {
                desc = leftCombo.skill.skill.SkillName + ":" + leftCombo.skill.skill.SkillDesc;
            }
            if (rightCombo.skill != null)
            {
                desc += "\n" + rightCombo.skill.skill.SkillName + ":" + rightCombo.skill.skill.SkillDesc;
            }
            self.EquipSkillCom.m_SkillDesc.text = desc;
        }

        /// <summary>
        /// Rebuilds the display of current cast weapons. The items are non-touchable, so the list
        /// is display-only.
        /// </summary>
        public static void RefreshCastWeaponList(this WJSSHeroCardComponent self)
        {
            self.EquipSkillCom.m_CastList.RemoveChildrenToPool();
            for (int i = 0; i < self.data.CastWeaponList.Count; i++)
            {
                var castItem = self.EquipSkillCom.m_CastList.AddItemFromPool().asButton;
                var equipConfig = WJSSEquipConfigCategory.Instance.Get(self.data.CastWeaponList[i].equipId);
                castItem.title = string.Format("{0}x{1} 伤害:{2}", equipConfig.EquipName, self.data.CastWeaponList[i].leftCastCount, equipConfig.Damage);
                castItem.touchable = false;
            }
        }

        /// <summary>
        /// Turns one unit of dropped equipment into a new cast weapon whose uses equal the config's
        /// NaiJiu value, appends it to the saved cast list and shows it.
        /// </summary>
        public static void OnCastWeaponDrop(this WJSSHeroCardComponent self, FairyGUI.EventContext context)
        {
            CastEquipData data = new CastEquipData();
            GComponent listItem = (GComponent)context.data;
            data.equipId = (int)listItem.data;

            WJSSBagComponentSystem.CostEquipMat(WJSSBagComponent.Instance, data.equipId, 1);
            int leftCount = WJSSBagComponentSystem.GetLeftEquipMatCount(WJSSBagComponent.Instance, data.equipId);
            if (leftCount <= 0)
            {
                self.EquipSkillCom.m_EquipList.RemoveChildToPool(listItem);
            }
            else
            {
                ((GTextField)listItem.GetChild("Count")).text = leftCount.ToString();
            }
            var equipConfig = WJSSEquipConfigCategory.Instance.Get(data.equipId);
            data.leftCastCount = equipConfig.NaiJiu;
            self.data.CastWeaponList.Add(data);
            var castItem = self.EquipSkillCom.m_CastList.AddItemFromPool().asButton;
            castItem.title = string.Format("{0}x{1} 伤害:{2}", equipConfig.EquipName, data.leftCastCount, equipConfig.Damage);
            castItem.touchable = false;


            self.EquipSkillCom.m_CastDragCtrl.selectedIndex = 0;
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// 初始化内功Dict
        /// </summary>
        /// <param name="self"></param>
        public static void InitNeiGongDict(this WJSSHeroCardComponent self)
        {
            // Registers each NeiGong from the bag by config id and adds its level-scaled bonuses.
            // Dictionary.Add throws if two entries share a ConfigId.
            for (int i = 0; i < WJSSBagComponent.Instance.bagData.NeiGongList.Count; i++)
            {
                self.NeiGongDict.Add(WJSSBagComponent.Instance.bagData.NeiGongList[i].ConfigId, WJSSBagComponent.Instance.bagData.NeiGongList[i]);
                self.AddNeiGongNum(WJSSBagComponent.Instance.bagData.NeiGongList[i]);
            }
        }

        /// <summary>
        /// Lists every NeiGong with its bonuses, level, level-up and forget buttons, then shows the
        /// NeiGong panel through NeiGongCtrl page 1.
        /// </summary>
        public static void RefreshNeiGongBagUI(this WJSSHeroCardComponent self)
        {
            FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCom.m_NeiGongList.RemoveChildrenToPool();
            FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCom.m_MatTip.text = "升级材料:" + WJSSMainWaveComponent.Instance.MatNameArr[0] + " " + WJSSMainWaveComponent.Instance.MatNameArr[1];
            // The level-up cost is indexed by GameDegree and shown on every button.
            int lvMat = GlobalGameComponent.Instance.commonConfig.NeiGonglvUpCost[GameRecordComponent.Instance.GameRecord.GameDegree];
            for (int i = 0; i < WJSSBagComponent.Instance.bagData.NeiGongList.Count; i++)
            {
                var data = WJSSBagComponent.Instance.bagData.NeiGongList[i];
                var neiGongItem = FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCom.m_NeiGongList.AddItemFromPool().asCom;
                GTextField descText = (GTextField)neiGongItem.GetChild("Desc");
                GTextField neigongName = (GTextField)neiGongItem.GetChild("NeiGongName");
                var config = WJSSSkillConfigCategory.Instance.Get(data.ConfigId);
                descText.text = config.GetNeiGongDesc(data.level);
                neigongName.text = config.SkillName + " Lv." + data.level;
                var levelUpBtn = neiGongItem.GetChild("LevelUp").asButton;
                levelUpBtn.title = "升级(各" + lvMat + "个)";
                // Each button's closure captures its own row's data and item, and Set replaces
                // handlers left from earlier use of the pooled item.
                levelUpBtn.onClick.Set(() =>
                {
                    self.LevelUpNeiGong(neiGongItem, data);
                });
                var forgetBtn = neiGongItem.GetChild("Forget").asButton;
                forgetBtn.onClick.Set(() =>
                {
                    self.ForgetNeiGong(data.ConfigId, neiGongItem);
                });
            }
            FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCtrl.selectedIndex = 1;

        }

        /// <summary>
        /// Raises one NeiGong by a level after spending matCount of each of two materials, then
        /// updates the row and adds that level's bonuses.
        /// </summary>
        public static void LevelUpNeiGong(this WJSSHeroCardComponent self, FairyGUI.GComponent item, SkillData data)
        {
            // Level 10 is the cap, and it is checked before any material is spent.
            if (data.level >= 10)
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "已达到顶级");
                return;
            }
            int matCount = GlobalGameComponent.Instance.commonConfig.NeiGonglvUpCost[GameRecordComponent.Instance.GameRecord.GameDegree];
            // A false result means the materials fall short and the level stays unchanged.
            if (!WJSSBagComponentSystem.CheckAndCostMatArr(WJSSBagComponent.Instance, new int[] { 5001, 5002 }, new int[] { matCount, matCount }))
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance, "材料不足");
                return;
            }
            GTextField descText = (GTextField)item.GetChild("Desc");
            GTextField neigongName = (GTextField)item.GetChild("NeiGongName");
            data.level++;
            var config = WJSSSkillConfigCategory.Instance.Get(data.ConfigId);
            descText.text = config.GetNeiGongDesc(data.level);
            neigongName.text = config.SkillName + " Lv." + data.level;

            // Bonuses scale linearly with level, so one more level adds exactly one step. With
            // AddHP 20, level 3 gives 60 and level 4 gives 80, a change of 20.
            self.LevelupNum(data);
            WJSSMainWaveComponentSystem.RefreshMatCount(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// Removes the row only when the bag accepts the forget request.
        /// </summary>
        public static void ForgetNeiGong(this WJSSHeroCardComponent self, int configId, FairyGUI.GComponent item)
        {
            if (!WJSSBagComponentSystem.ForgetNeiGong(WJSSBagComponent.Instance, configId))
            {
                return;
            }
            FUI_MainPanelComponent.Instance.mainPanel.m_NeiGongCom.m_NeiGongList.RemoveChildToPool(item);
        }

        /// <summary>
        /// Builds the bonus text for a level: one line per positive bonus, each multiplied by
        /// level. AddDamage 5 at level 3 gives one line ending in 15, and a config with no positive
        /// bonus gives an empty string.
        /// </summary>
        public static string GetNeiGongDesc(this WJSSSkillConfig self, int level)
        {
            List<string> descList = new List<string>();
            if (self.AddHP > 0)
            {
                descList.Add("血量 " + self.AddHP * level);
            }
            if (self.AddDamage > 0)
            {
                descList.Add("攻击 " + self.AddDamage * level);
            }
            if (self.AddWuXing > 0)
            {
                descList.Add("悟性 " + self.AddWuXing * level);
            }
            if (self.AddGenGu > 0)
            {
                descList.Add("根骨 " + self.AddGenGu * level);
            }
            return string.Join("\n", descList);
        }

        /// <summary>
        /// Adds a NeiGong's full bonus, value times level, to the Add stats of the hero singleton's
        /// card entity, which InitHeroCard points at self.
        /// </summary>
        public static void AddNeiGongNum(this WJSSHeroCardComponent self, SkillData data)
        {
            WJSSSkillConfig config = WJSSSkillConfigCategory.Instance.Get(data.ConfigId);
            if (config.AddHP > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHPAdd] += config.AddHP * data.level;
            }
            if (config.AddDamage > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.DamageAdd] += config.AddDamage * data.level;
            }
            if (config.AddWuXing > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] += config.AddWuXing * data.level;
            }
            if (config.AddGenGu > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd] += config.AddGenGu * data.level;
            }
        }

        /// <summary>
        /// Adds one level's worth of each positive bonus, matching the level-times-value total that
        /// AddNeiGongNum applies.
        /// </summary>
        public static void LevelupNum(this WJSSHeroCardComponent self, SkillData data)
        {
            WJSSSkillConfig config = WJSSSkillConfigCategory.Instance.Get(data.ConfigId);
            if (config.AddHP > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHPAdd] += config.AddHP;
            }
            if (config.AddDamage > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.DamageAdd] += config.AddDamage;
            }
            if (config.AddWuXing > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] += config.AddWuXing;
            }
            if (config.AddGenGu > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd] += config.AddGenGu;
            }
        }

        /// <summary>
        /// Subtracts the same level-times-value total that AddNeiGongNum added. configId must be in
        /// NeiGongDict, or the lookup throws.
        /// </summary>
        public static void ForgetNeiGongNum(this WJSSHeroCardComponent self, int configId)
        {
            SkillData data = self.NeiGongDict[configId];
            WJSSSkillConfig config = WJSSSkillConfigCategory.Instance.Get(data.ConfigId);
            if (config.AddHP > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHPAdd] -= config.AddHP * data.level;
            }
            if (config.AddDamage > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.DamageAdd] -= config.AddDamage * data.level;
            }
            if (config.AddWuXing > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingAdd] -= config.AddWuXing * data.level;
            }
            if (config.AddGenGu > 0)
            {
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuAdd] -= config.AddGenGu * data.level;
            }
        }



        /// <summary>
        /// Disposes every combo entity and empties both runtime lists, the saved equip lists and
        /// the cast list.
        /// </summary>
        public static void ResetEquipSkill(this WJSSHeroCardComponent self)
        {
            for (int i = 0; i < self.LeftWeaponComList.Count; i++)
            {
                self.LeftWeaponComList[i]?.Dispose();
            }
            self.LeftWeaponComList.Clear();
            self.data.LeftEquipList.Clear();
            self.data.CastWeaponList.Clear();
            for (int i = 0; i < self.RightWeaponComList.Count; i++)
            {
                self.RightWeaponComList[i]?.Dispose();
            }
            self.RightWeaponComList.Clear();
            self.data.RightEquipList.Clear();
        }

        /// <summary>
        /// Adds one left and one right combo built from id 1001 and records their data in HeroData.
        /// Adding them as a pair keeps the two lists the same length, which the strike order and
        /// combo rows rely on.
        /// </summary>
        public static void AdvanceWeaponCombo(this WJSSHeroCardComponent self)
        {
            var leftEquip = self.AddChild<WJSSEquipComboEntity, int>(1001);
            self.LeftWeaponComList.Add(leftEquip);
            self.data.LeftEquipList.Add(leftEquip.data);
            leftEquip.isLeft = true;
            var rightEquip = self.AddChild<WJSSEquipComboEntity, int>(1001);
            self.RightWeaponComList.Add(rightEquip);
            self.data.RightEquipList.Add(rightEquip.data);
            rightEquip.isLeft = false;
        }

        /// <summary>
        /// Wraps saved combo data in a new entity. The data is not added to HeroData again because
        /// it already comes from there.
        /// </summary>
        public static void AddLeftWeapon(this WJSSHeroCardComponent self, EquipComboData data)
        {
            var leftEquip = self.AddChild<WJSSEquipComboEntity, EquipComboData>(data);
            self.LeftWeaponComList.Add(leftEquip);
            leftEquip.isLeft = true;
        }

        public static void AddRightWeapon(this WJSSHeroCardComponent self, EquipComboData data)
        {
            var rightEquip = self.AddChild<WJSSEquipComboEntity, EquipComboData>(data);
            self.RightWeaponComList.Add(rightEquip);
            rightEquip.isLeft = false;
        }

        /// <summary>
        /// Drops the weapon from both the runtime list and the saved list, disposes it, then saves.
        /// </summary>
        public static void RemoveLeftWeapon(this WJSSHeroCardComponent self, WJSSEquipComboEntity weapon)
        {
            self.LeftWeaponComList.Remove(weapon);
            self.data.LeftEquipList.Remove(weapon.data);
            weapon?.Dispose();
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        public static void RemoveRightWeapon(this WJSSHeroCardComponent self, WJSSEquipComboEntity weapon)
        {
            self.RightWeaponComList.Remove(weapon);
            self.data.RightEquipList.Remove(weapon.data);
            weapon?.Dispose();
            WJSSMainWaveComponentSystem.SaveMainCard(WJSSMainWaveComponent.Instance);
        }

        /// <summary>
        /// Adds experience and gains at most one level per call. Any excess carries over in Exp
        /// until a later call.
        /// </summary>
        public static void AddExp(this WJSSHeroCardComponent self, int count = 1)
        {
            if (self.data.Level >= self.maxLevel)
            {
                return;
            }
            self.data.Exp += count;
            // The current level's config id is Level + 1000.
            var currLevelConfig = WJSSLevelExpConfigCategory.Instance.Get(self.data.Level + 1000);
            if (self.data.Exp >= currLevelConfig.LevelMaxExp)
            {
                self.data.Level++;
                // Example: at Exp 9 with LevelMaxExp 10, adding 3 gives level up and Exp 2.
                self.data.Exp -= currLevelConfig.LevelMaxExp;
                var nextLevelConfig = WJSSLevelExpConfigCategory.Instance.Get(self.data.Level + 1000);
                // Each Add stat swaps the old level's bonus for the new one, so only one level
                // bonus is held at a time. With DamageAdd 12, old Damage 5 and new Damage 8, the
                // result is 12 - 5 + 8 = 15.
                self.CardEntity.numCom[NumericType.DamageAdd] = self.CardEntity.numCom[NumericType.DamageAdd] - currLevelConfig.Damage + nextLevelConfig.Damage;
                self.CardEntity.numCom[NumericType.GenGuAdd] = self.CardEntity.numCom[NumericType.GenGuAdd] - currLevelConfig.GenGu + nextLevelConfig.GenGu;
                self.CardEntity.numCom[NumericType.WuXingAdd] = self.CardEntity.numCom[NumericType.WuXingAdd] - currLevelConfig.WuXing + nextLevelConfig.WuXing;
                self.CardEntity.numCom[NumericType.MaxHPAdd] = self.CardEntity.numCom[NumericType.MaxHPAdd] - currLevelConfig.MaxHP + nextLevelConfig.MaxHP;
                Log.Debug("level up, damage:" + self.CardEntity.numCom[NumericType.Damage] + ",maxhp:" + self.CardEntity.numCom[NumericType.MaxHP] + ",wuxing:" + self.CardEntity.numCom[NumericType.WuXing] + ",gengu:" + self.CardEntity.numCom[NumericType.GenGu]);
                self.HeroCard.m_LevelText.text = "等级 " + self.data.Level;

                // Levels with ComboAdd grant that many extra combo pairs.
                if (nextLevelConfig.ComboAdd > 0)
                {
                    Log.Debug("add combo");
                    for (int i = 0; i < nextLevelConfig.ComboAdd; i++)
                    {
                        self.AdvanceWeaponCombo();
                    }
                }
            }
            // Reads the config after any level-up, so the bar's maximum matches the level the hero
            // is now at.
            self.RefreshExpProgress(WJSSLevelExpConfigCategory.Instance.Get(self.data.Level + 1000).LevelMaxExp);
        }

        /// <summary>
        /// Grants one level straight away: the same bonus swap and combo grant as AddExp, with Exp
        /// reset to 0.
        /// </summary>
        public static void AddLevel(this WJSSHeroCardComponent self)
        {
            if (self.data.Level >= self.maxLevel)
            {
                return;
            }
            var currLevelConfig = WJSSLevelExpConfigCategory.Instance.Get(self.data.Level + 1000);
            self.data.Level++;
            self.data.Exp = 0;
            var nextLevelConfig = WJSSLevelExpConfigCategory.Instance.Get(self.data.Level + 1000);
            self.CardEntity.numCom[NumericType.DamageAdd] = self.CardEntity.numCom[NumericType.DamageAdd] - currLevelConfig.Damage + nextLevelConfig.Damage;
            self.CardEntity.numCom[NumericType.GenGuAdd] = self.CardEntity.numCom[NumericType.GenGuAdd] - currLevelConfig.GenGu + nextLevelConfig.GenGu;
            self.CardEntity.numCom[NumericType.WuXingAdd] = self.CardEntity.numCom[NumericType.WuXingAdd] - currLevelConfig.WuXing + nextLevelConfig.WuXing;
            self.CardEntity.numCom[NumericType.MaxHPAdd] = self.CardEntity.numCom[NumericType.MaxHPAdd] - currLevelConfig.MaxHP + nextLevelConfig.MaxHP;
            self.HeroCard.m_LevelText.text = "等级 " + self.data.Level;

            if (nextLevelConfig.ComboAdd > 0)
            {
                for (int i = 0; i < nextLevelConfig.ComboAdd; i++)
                {
                    self.AdvanceWeaponCombo();
                }
            }
            self.RefreshExpProgress(nextLevelConfig.LevelMaxExp);
        }

        /// <summary>
        /// Points the experience bar at the given maximum and the current Exp.
        /// </summary>
        public static void RefreshExpProgress(this WJSSHeroCardComponent self, int max)
        {
            self.HeroCard.m_ExpProgress.self.max = max;
            self.HeroCard.m_ExpProgress.self.value = self.data.Exp;
        }

        /// <summary>
        /// The hero counts as busy only while a battle loop exists, is active and is playing.
        /// </summary>
        public static bool IsFreeState(this WJSSHeroCardComponent self)
        {
            if (self.AttackLoopTween != null && self.AttackLoopTween.IsActive() && self.AttackLoopTween.IsPlaying())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows incoming damage on the hero's own list, and the entry returns to the pool when its
        /// transition ends.
        /// </summary>
        public static void ShowDamageTip(this WJSSHeroCardComponent self, AttackDataResponse rep)
        {
            var damageTip = self.HeroCard.m_DamageList.AddItemFromPool().asCom;
            damageTip.GetChildAt(0).text = "-" + rep.Damage;
            var trans = damageTip.GetTransitionAt(0);
            trans.Stop();
            trans.Play(() =>
            {
                self.HeroCard.m_DamageList.RemoveChildToPool(damageTip);
            });
        }

        /// <summary>
        /// Copies current and max HP from the numeric component onto the blood bar.
        /// </summary>
        public static void RefreshCard(this WJSSHeroCardComponent self)
        {
            long currentHP = self.CardEntity.numCom[NumericType.HP];
            long maxHP = self.CardEntity.numCom[NumericType.MaxHP];
            self.HeroCard.m_Blood.self.value = currentHP;
            self.HeroCard.m_Blood.self.max = maxHP;
        }

        /// <summary>
        /// Raises the permanent GenGu base, which SaveHeroData later stores, rather than a
        /// temporary Add value.
        /// </summary>
        public static void AddGenGu(this WJSSHeroCardComponent self, int count)
        {
            var gengu = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuBase];
            WJSSHeroCardComponent.Instance.CardEntity.numCom.Set(NumericType.GenGuBase, gengu + count);
        }

        public static void AddWuXing(this WJSSHeroCardComponent self, int count)
        {
            var wuxing = (int)self.CardEntity.numCom[NumericType.WuXingBase];
            WJSSHeroCardComponent.Instance.CardEntity.numCom.Set(NumericType.WuXingBase, wuxing + count);
        }

        /// <summary>
        /// Applies the level 1 bonus (config 1001), then stores the base stats in HeroBaseProDict,
        /// the dictionary a saved hero is rebuilt from.
        /// </summary>
        public static void InitHeroData(this WJSSHeroCardComponent self)
        {
            self.SetHeroLevelNum(1001);

            self.data.HeroBaseProDict[(int)NumericType.GenGuBase] = self.CardEntity.numCom[NumericType.GenGuBase];
            self.data.HeroBaseProDict[(int)NumericType.WuXingBase] = self.CardEntity.numCom[NumericType.WuXingBase];
            self.data.HeroBaseProDict[(int)NumericType.DamageBase] = self.CardEntity.numCom[NumericType.DamageBase];
            self.data.HeroBaseProDict[(int)NumericType.MaxHPBase] = self.CardEntity.numCom[NumericType.MaxHPBase];
            self.data.HeroBaseProDict[(int)NumericType.HPBase] = self.CardEntity.numCom[NumericType.HPBase];
        }

        public static void UpdatePropertyData(this WJSSHeroCardComponent self)
        {
            WJSSHeroCardComponent.Instance.HeroCard.m_GenGuText.text = "根骨 " + self.CardEntity.numCom[NumericType.GenGu];
            WJSSHeroCardComponent.Instance.HeroCard.m_WuXingText.text = "悟性 " + self.CardEntity.numCom[NumericType.WuXing];
        }

        /// <summary>
        /// Restores starting base stats and clears every Add value before InitHeroData adds the
        /// level 1 bonus again. Without the clearing, SetHeroLevelNum's += would stack onto old
        /// level and NeiGong bonuses.
        /// </summary>
        public static void ResetNumData(this WJSSHeroCardComponent self)
        {
            WJSSBlockCardEntitySystem.InitHeroNum(self.CardEntity, 1001);
            // 清空加值
            self.CardEntity.numCom[NumericType.DamageAdd] = 0;
            self.CardEntity.numCom[NumericType.GenGuAdd] = 0;
            self.CardEntity.numCom[NumericType.WuXingAdd] = 0;
            self.CardEntity.numCom[NumericType.MaxHPAdd] = 0;
            self.InitHeroData();
        }

        /// <summary>
        /// Zeroes every Pct and Add value. Level and NeiGong bonuses also live in the Add values,
        /// so they are gone too until something applies them again.
        /// </summary>
        public static void ClearTempNumDataOnEnd(this WJSSHeroCardComponent self)
        {
            self.CardEntity.numCom[NumericType.DamagePct] = 0;
            self.CardEntity.numCom[NumericType.GenGuPct] = 0;
            self.CardEntity.numCom[NumericType.WuXingPct] = 0;
            self.CardEntity.numCom[NumericType.MaxHPPct] = 0;
            self.CardEntity.numCom[NumericType.DamageAdd] = 0;
            self.CardEntity.numCom[NumericType.GenGuAdd] = 0;
            self.CardEntity.numCom[NumericType.WuXingAdd] = 0;
            self.CardEntity.numCom[NumericType.MaxHPAdd] = 0;
        }

        /// <summary>
        /// Adds one level config's bonuses with +=. The caller must make sure no other level bonus
        /// is already held, and the label shows levelId - 1000, so 1003 shows level 3.
        /// </summary>
        public static void SetHeroLevelNum(this WJSSHeroCardComponent self, int levelId)
        {
            var newLevel = WJSSLevelExpConfigCategory.Instance.Get(levelId);
            self.CardEntity.numCom[NumericType.DamageAdd] += newLevel.Damage;
            self.CardEntity.numCom[NumericType.GenGuAdd] += newLevel.GenGu;
            self.CardEntity.numCom[NumericType.WuXingAdd] += newLevel.WuXing;
            self.CardEntity.numCom[NumericType.MaxHPAdd] += newLevel.MaxHP;
            self.RefreshExpProgress(newLevel.LevelMaxExp);
            self.HeroCard.m_LevelText.text = "等级 " + (levelId - 1000);
        }

        /// <summary>
        /// Commits TargetPos as the saved lane and copies the base stats into HeroBaseProDict.
        /// </summary>
        public static void SaveHeroData(this WJSSHeroCardComponent self)
        {
            self.data.Pos = self.TargetPos;
            self.data.HeroBaseProDict[(int)NumericType.MaxHPBase] = self.CardEntity.numCom[NumericType.MaxHPBase];
            self.data.HeroBaseProDict[(int)NumericType.GenGuBase] = self.CardEntity.numCom[NumericType.GenGuBase];
            self.data.HeroBaseProDict[(int)NumericType.WuXingBase] = self.CardEntity.numCom[NumericType.WuXingBase];
            self.data.HeroBaseProDict[(int)NumericType.DamageBase] = self.CardEntity.numCom[NumericType.DamageBase];
            self.data.HeroBaseProDict[(int)NumericType.HPBase] = self.CardEntity.numCom[NumericType.HPBase];
        }

        /// <summary>
        /// Refills HPBase to the current total MaxHP after clearing the damage cache.
        /// </summary>
        public static void Reborn(this WJSSHeroCardComponent self)
        {
            self.DamageCom.ResetCache();
            // 与战斗信息无关
            int maxHP = (int)self.CardEntity.numCom[NumericType.MaxHP];
            self.CardEntity.numCom[NumericType.HPBase] = maxHP;
        }

        /// <summary>
        /// Returns the hero to a starting state: middle lane, level 1 with no experience, starting
        /// stats, and one fresh combo pair.
        /// </summary>
        public static void Reset(this WJSSHeroCardComponent self)
        {
            self.DamageCom.ResetCache();
            // 与战斗信息无关
            self.MoveTween?.Kill(false);
            // The move tween was killed above without completing, so this snap is the final
            // position.
            self.HeroCard.self.position = new Vector3(CommonValue.HeroRowX[1], self.HeroCard.self.position.y);
            self.TargetPos = 1;
            self.data.Pos = 1;
            self.data.Exp = 0;
            self.data.Level = 1;
            self.ResetNumData();
            self.ResetEquipSkill();
            // Killing the loop also fires its OnKill, which hides the cast button.
            self.AttackLoopTween?.Kill();
            self.EquipSkillCom.m_EquipList.RemoveChildrenToPool();
            self.EquipSkillCom.m_SkillList.RemoveChildrenToPool();
            self.EquipSkillCom.m_WeaponComboList.RemoveChildrenToPool();
            self.NeiGongDict.Clear();
            // Adds the single starting pair so GetNextWeapon has a weapon on both sides.
            self.AdvanceWeaponCombo();
        }
    }
}
