using System.Linq;
using ET;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives whole fights and panels through the helpers of Play: a run is entered, Board fills
    /// the wave with the listed pairs, and swipes, clicks, drags and timed waits act as the player
    /// would. Each test then checks the hero's numeric values, the bag counts, the record and the
    /// panel texts that result. The fights run turn by turn, hero first, and the waits are sized so
    /// the expected strikes have landed. Records go to the run's own folder, so progress saved by
    /// one step, such as combo choices, is read back after Restart.
    /// </summary>
    public class CombatTests : Play
    {
        /// <summary>
        /// Nine pairs handed to Board; 2011 is also the unit row whose SkillBookRate the first test
        /// changes.
        /// </summary>
        private static readonly (int, int)[] MonsterRow = { (0, 2011), (0, 2011), (0, 2011), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001) };

        private static long Stat(NumericType type) => Hero.CardEntity.numCom[type];

        [Fact]
        public void AMonsterIsFoughtTurnByTurnHeroFirstAndItsDeathAdvancesTheBoard()
        {
            EnterRun();
            Board(MonsterRow);
            // Zeroing the skill book rate of unit row 2011 keeps the skill book path, tested
            // separately, out of this kill.
            UnitConfigCategory.Instance.Get(2011).SkillBookRate = 0;
            WJSSBlockCardEntity monster = Wave.CurrentCardArr[1];
            Swipe(0, -100, 0.7f);
            // Hero 20 + wooden sword 5 against HP 60; the monster strikes back for 6.
            Assert.Equal(35, monster.numCom[NumericType.HP]);
            Assert.Equal("-25", monster.mainWaveLogic.card.m_DamageList.GetChildAt(0).asCom.GetChildAt(0).text);
            Assert.False(Hero.IsFreeState());
            // The hero starts at 1000: 994 after the first strike back of 6, and 988 after the
            // second, by which time the monster has died.
            Play.Wait(0.6f);
            Assert.Equal(994, Stat(NumericType.HP));
            Play.Wait(2);
            Assert.True(monster.IsDead());
            Assert.Equal(988, Stat(NumericType.HP));
            // The kill adds 1 to the hero's experience and to KuangBaoZhi and moves the map to row
            // node 4.
            Assert.Equal(2 + 1, Hero.data.Exp);
            Assert.Equal(7 + 1, Record.MapProgress.KuangBaoZhi);
            Assert.Equal(4, Record.MapProgress.RowNodeIndex);
            Assert.True(Hero.IsFreeState());
        }

        [Fact]
        public void EquipmentAndZhaoShiAreDraggedOntoTheSelectedComboRow()
        {
            EnterRun();
            // Remembers the first board card's equipment; after the left swipe it is the first
            // entry of the equipment list dragged below.
            int equipId = Card(0).ConfigId;
            Swipe(-100, 0);
            Click("Hero");
            // Clicking the hero opens the combo page, index 1.
            Assert.Equal(1, Panel.m_EquipComboCtrl.selectedIndex);
            // No combo row is selected yet, so the drag is refused with a tip and the left slot
            // keeps equipment 1001.
            Drag("SkillConfigCom/EquipList/0", "SkillConfigCom/DragCom/LeftPad");
            Assert.Contains("未选择出招", Tip);
            Assert.Equal(1001, Hero.data.LeftEquipList[0].equipId);

            // With row 0 selected the same drag equips it: the bag count drops to 0 and the row's
            // label shows the equipment name.
            Panel.m_SkillConfigCom.m_WeaponComboList.GetChildAt(0).Click();
            Drag("SkillConfigCom/EquipList/0", "SkillConfigCom/DragCom/LeftPad");
            Assert.Equal(equipId, Hero.data.LeftEquipList[0].equipId);
            Assert.Equal(equipId, Hero.LeftWeaponComList[0].equipConfig.Id);
            Assert.Equal(0, Bag.GetLeftEquipMatCount(equipId));
            Assert.Equal(WJSSEquipConfigCategory.Instance.Get(equipId).EquipName, Find("SkillConfigCom/WeaponComboList/0/LeftEquip").text);

            Bag.AddZhaoShiMat(4029, 2);
            Click("Hero");
            Panel.m_SkillConfigCom.m_WeaponComboList.GetChildAt(0).Click();
            // Of the two ZhaoShi materials for skill 4029, the right-pad drag uses one; dragging
            // the other to the throw pad discards it.
            Drag("SkillConfigCom/SkillList/0", "SkillConfigCom/DragCom/RightPad");
            Assert.Equal(4029, Hero.RightWeaponComList[0].skill.skill.Id);
            Assert.Equal(1, Bag.GetLeftZhaoShiMatCount(4029));
            Assert.Equal("YYZ", Find("SkillConfigCom/WeaponComboList/0/RightSkill").text);
            Drag("SkillConfigCom/SkillList/0", "SkillConfigCom/DragCom/ThrowPad");
            Assert.Equal(0, Bag.GetLeftZhaoShiMatCount(4029));

            // Combo choices survive Restart; the cancel button then returns the page to index 0.
            Restart();
            Assert.Equal(equipId, Hero.LeftWeaponComList[0].equipConfig.Id);
            Assert.Equal(4029, Hero.RightWeaponComList[0].skill.skill.Id);
            Click("SkillConfigCom/CancelBtn");
            Assert.Equal(0, Panel.m_EquipComboCtrl.selectedIndex);
        }

        [Fact]
        public void TheSwipeDirectionPicksTheHandThatStrikesFirst()
        {
            EnterRun();
            Board(MonsterRow);
            // A right swipe makes the right hand strike first; the left hand's strike follows
            // within 1.2 seconds as the second ChuZhao entry.
            Swipe(100, 0, 0.7f);
            Assert.Single(WJSSBattleInfoComponent.Instance.ChuZhaoList);
            Assert.False(WJSSBattleInfoComponent.Instance.ChuZhaoList[0].combo.isLeft);
            Play.Wait(1.2f);
            Assert.True(WJSSBattleInfoComponent.Instance.ChuZhaoList[1].combo.isLeft);
        }

        [Fact]
        public void ThrowingWeaponsAreStockedFromTheWQKViewAndCastInBattle()
        {
            EnterRun(2);
            Board(MonsterRow);
            Bag.AddEquipMat(1005, 1);
            Click("WQKBtn");
            Assert.Equal(1, Panel.m_SkillConfigCom.m_CastWeaponCtrl.selectedIndex);
            // Dragging equipment 1005 onto the cast pad stocks it with 30 casts of 6 damage, as
            // the cast list shows.
            Drag("SkillConfigCom/EquipList/0", "SkillConfigCom/CastDragCom/ThrowPad");
            Assert.Equal(30, Hero.data.CastWeaponList.Single(c => c.equipId == 1005).leftCastCount);
            Assert.Equal("飞镖x30 伤害:6", Find("SkillConfigCom/CastList/0").text);

            WJSSBlockCardEntity monster = Wave.CurrentCardArr[1];
            Swipe(0, -100, 0.1f);
            // Soon after the swipe the cast state is 1 and CastBtn throws once: the monster here
            // starts at 60 * 140 / 100 = 84 HP, the 6 damage leaves 78, and 29 casts stay on the
            // button.
            Assert.Equal(1, Panel.m_CastStateCtrl.selectedIndex);
            Click("CastBtn");
            Assert.Equal(60 * 140 / 100 - 6, monster.numCom[NumericType.HP]);
            Assert.Equal(29, Hero.data.CastWeaponList[0].leftCastCount);
            Assert.Equal("飞镖x29 伤害:6", Panel.m_CastBtn.m_title.text);
        }

        [Fact]
        public void ExpLevelsTheHeroUpWithTheLevelsStatsAndComboPairs()
        {
            EnterRun();
            // 9 experience keeps level 1; 25 more makes 34, one level takes 10 and 24 carries over
            // against the next threshold of 15.
            Hero.AddExp(9);
            Assert.Equal(1, Hero.data.Level);
            Hero.AddExp(25);
            // One level a gain; the rest carries over.
            Assert.Equal(2, Hero.data.Level);
            Assert.Equal(24, Hero.data.Exp);
            // Level 2 gives +5 damage and +50 max HP, and HP is refilled to the new maximum.
            Assert.Equal(25, Stat(NumericType.Damage));
            Assert.Equal(1050, Stat(NumericType.MaxHP));
            Assert.Equal(1050, Stat(NumericType.HP));
            Assert.Equal("等级 2", Hero.HeroCard.m_LevelText.text);
            Assert.Equal("24/15", Hero.HeroCard.m_ExpProgress.self.text);
            Assert.Single(Hero.LeftWeaponComList);
            // A gain of 0 still levels, since the carried 24 already reaches 15; level 3 adds a
            // second left combo and a second right equipment slot.
            Hero.AddExp(0);
            Assert.Equal(3, Hero.data.Level);
            Assert.Equal(2, Hero.LeftWeaponComList.Count);
            Assert.Equal(2, Hero.data.RightEquipList.Count);
            Assert.Equal(30, Stat(NumericType.Damage));

            // At maxLevel, experience no longer raises the level.
            Hero.data.Level = Hero.maxLevel;
            Hero.AddExp(100);
            Assert.Equal(Hero.maxLevel, Hero.data.Level);
        }

        [Fact]
        public void SkillBooksTeachNeiGongOrGiveZhaoShiWhenTheirMaterialIsThere()
        {
            EnterRun();
            Board(MonsterRow);
            WJSSMonsterCardComponent monster = Wave.CurrentCardArr[0].GetComponent<WJSSMonsterCardComponent>();
            // Rate 100 with a single skill book id makes each Dead take the book path with that
            // book.
            monster.config.SkillBookRate = 100;
            Wave.currentMap.SkillBooks = new[] { 3003 };
            monster.DamageCom.Dead();
            // Without material 5013 the NeiGong is refused with a tip and nothing is learned.
            Assert.Contains("无法心得内功,缺少:玉玲珑", Tip);
            Assert.Empty(Bag.bagData.NeiGongList);

            // With the material, the repeated death teaches the NeiGong, raising WuXing to 3 and
            // using the material up.
            Bag.AddMat(5013, 1);
            monster.DamageCom.ResetCache();
            monster.DamageCom.Dead();
            Assert.Equal("习得内功:吐纳法", Panel.m_PrizeTip.text);
            Assert.Equal(3, Stat(NumericType.WuXing));
            Assert.Equal(0, Bag.GetMatLeftCount(5013));

            // Book 4001 gives one ZhaoShi material instead of a NeiGong.
            Wave.currentMap.SkillBooks = new[] { 4001 };
            monster.DamageCom.ResetCache();
            monster.DamageCom.Dead();
            Assert.Equal("获得秘笈:BMSG", Panel.m_PrizeTip.text);
            Assert.Equal(1, Bag.GetLeftZhaoShiMatCount(4001));

            // A cap of 1 is already reached by the NeiGong learned above, so another is refused
            // with a tip.
            GlobalGameComponent.Instance.commonConfig.NeiGongMaxCount = 1;
            Assert.False(Bag.AddNeiGong(3001));
            Assert.Contains("内功已达上限", Tip);
        }

        [Fact]
        public void TheNeiGongPanelUpgradesForMaterialsAndForgetsForAYuLingLong()
        {
            EnterRun(1);
            Bag.AddNeiGong(3001);
            Click("NeiGongBtn");
            Assert.Equal(1, Panel.m_NeiGongCtrl.selectedIndex);
            Assert.Equal("混元功·上 Lv.1", Find("NeiGongCom/NeiGongList/0/NeiGongName").text);
            // Levelling costs materials: 2 each of 5001 and 5002 take the NeiGong to level 2 for
            // +60 max HP and use all of 5001, and level 10 is refused as the top.
            Click("NeiGongCom/NeiGongList/0/LevelUp");
            Assert.Contains("材料不足", Tip);
            Bag.AddMat(5001, 2);
            Bag.AddMat(5002, 2);
            Click("NeiGongCom/NeiGongList/0/LevelUp");
            Assert.Equal("混元功·上 Lv.2", Find("NeiGongCom/NeiGongList/0/NeiGongName").text);
            Assert.Equal(1000 + 60, Stat(NumericType.MaxHP));
            Assert.Equal(0, Bag.GetMatLeftCount(5001));
            Hero.NeiGongDict[3001].level = 10;
            Click("NeiGongCom/NeiGongList/0/LevelUp");
            Assert.Contains("已达到顶级", Tip);

            Hero.NeiGongDict[3001].level = 2;
            // Forgetting costs a 5013: refused without it, then the NeiGong, its 60 max HP and its
            // list entry all go.
            Click("NeiGongCom/NeiGongList/0/Forget");
            Assert.Contains("缺少玉玲珑", Tip);
            Bag.AddMat(5013, 1);
            Click("NeiGongCom/NeiGongList/0/Forget");
            Assert.Empty(Bag.bagData.NeiGongList);
            Assert.Equal(1000, Stat(NumericType.MaxHP));
            Assert.Equal(0, Panel.m_NeiGongCom.m_NeiGongList.numChildren);
            Click("NeiGongCom/CancelBtn");
            Assert.Equal(0, Panel.m_NeiGongCtrl.selectedIndex);
        }

        [Fact]
        public void DamageIsScaledByTheRequestKillsOnceAndACancelledRequestTakesNothing()
        {
            EnterRun();
            Board(MonsterRow);
            WJSSBlockCardEntity monster = Wave.CurrentCardArr[0];
            var damage = monster.GetComponent<WJSSBattleDamageCalComponent>();
            var request = new AttackDataRequest { from = Hero.CardEntity, to = monster, Damage = 10 };
            // A DamagePct modifier of 40 scales 10 to 14, taking the monster from 60 to 46.
            request.TargetDamageTempModifyDict[NumericType.DamagePct] = 40;
            AttackDataResponse rep = damage.TakeDamage(request);
            Assert.True(rep.isValid);
            Assert.Equal(14, rep.Damage);
            Assert.Equal(46, monster.numCom[NumericType.HP]);
            int deaths = 0;
            damage.DeadAction = _ => deaths++;
            // Overkill stops HP at 0 and reports death; a later hit is invalid, still reports
            // death and does not call DeadAction a second time.
            rep = damage.TakeDamage(new AttackDataRequest { to = monster, Damage = 100 });
            Assert.True(rep.isDead);
            Assert.Equal(0, monster.numCom[NumericType.HP]);
            rep = damage.TakeDamage(new AttackDataRequest { to = monster, Damage = 5 });
            Assert.False(rep.isValid);
            Assert.True(rep.isDead);
            Assert.Equal(1, deaths);
            // A request already marked invalid does nothing: the hero stays at 1000.
            rep = Hero.DamageCom.TakeDamage(new AttackDataRequest { from = monster, to = Hero.CardEntity, Damage = 50, isValid = false });
            Assert.False(rep.isValid);
            Assert.Equal(1000, Stat(NumericType.HP));
        }
    }
}
