using System;
using System.IO;
using System.Linq;
using ET;
using FairyGUI;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The ZhaoShi skills in battle: a skill bound to a combo hand fires at that hand's strike, its buff joins
    /// the battle, and the damage, heal or stat numbers follow its system. Hero: attack 20, WuXing 20, GenGu 100;
    /// the monster faced: HP 1000, GenGu 15.</summary>
    public class SkillTests : System.IDisposable
    {
        private readonly WJSSHeroCardComponent hero;
        private readonly NumericComponent me;
        private readonly NumericComponent foe;

        public SkillTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "skill-tests-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", dir);
            Environment.SetEnvironmentVariable("GAME_CLOUD_PATH", dir);
            CodeLoader.Instance.Start();
            GRoot.inst.Find("MainPanel/EntranceDoorCom/Door1").Click();
            this.hero = WJSSHeroCardComponent.Instance;
            this.hero.faceCard = WJSSMainWaveComponent.Instance.CurrentCardArr.First(c => c?.GetComponent<WJSSMonsterCardComponent>() != null);
            this.me = this.hero.CardEntity.numCom;
            this.foe = this.hero.faceCard.numCom;
            this.me[NumericType.WuXingBase] = 20;
            this.me[NumericType.GenGuBase] = 100;
            this.foe[NumericType.MaxHPBase] = 1000;
            this.foe[NumericType.HPBase] = 1000;
            this.foe[NumericType.GenGuBase] = 15;
        }

        public void Dispose() => CodeLoader.Instance.OnApplicationQuit();

        /// <summary>Both hands of the first combo hold the equipment; the skill, taken from the bag, goes on one hand
        /// (0 left, 1 right) or on both (2); that hand strikes first.</summary>
        private void Bind(int skill, int equip, int hand)
        {
            for (int i = 0; i < 2; i++)
            {
                WJSSEquipComboEntity combo = i == 0 ? this.hero.LeftWeaponComList[0] : this.hero.RightWeaponComList[0];
                combo.BindEquip(equip);
                if (hand == i || hand == 2)
                {
                    WJSSBagComponent.Instance.AddZhaoShiMat(skill, 1);
                    combo.BindSkill(skill);
                }
            }
            this.hero.NextIsLeft = hand != 1;
            this.hero.BattleWeaponIndex = 0;
        }

        /// <summary>One hero strike; the monster's HP lost.</summary>
        private long Strike()
        {
            long hp = this.foe[NumericType.HP];
            this.hero.AttackOnce();
            return hp - this.foe[NumericType.HP];
        }

        /// <summary>The battle's end as the battle loop has it: the turn is over and the board moves on.</summary>
        private void EndBattle()
        {
            WJSSBattleInfoComponent.Instance.TurnOver();
            WJSSMainWaveComponent.Instance.MoveDownTween();
            Tick(1);
        }

        private static void Tick(float seconds)
        {
            for (int i = 0; i < seconds * 30; i++)
            {
                EngineLoop.Tick(1 / 30f);
            }
        }

        [Theory]
        [InlineData(4002, 1003, 0, 28 + 75, 28)] // DGBF: EquipType 1, + GenGu * 0.75
        [InlineData(4003, 1001, 0, 25 + 20, 45)] // DGJJ: + WuXing, for four strikes
        [InlineData(4004, 1001, 0, 25 * 4, 25)] // DLJGZ: first strike of the battle + 300%
        [InlineData(4005, 1001, 0, 25 + 20, 25 + 20 + 9)] // DZXY: + GenGu / 5 + a fifth of the damage asked so far
        [InlineData(4009, 1001, 0, 25 + 13, 25)] // JDJS: left hand, + WuXing * 0.65
        [InlineData(4011, 1008, 1, 30 + 100, 30)] // JWDF: right hand, EquipType 4, + GenGu
        [InlineData(4012, 1001, 0, 25 + 15, 25)] // JYBGZ: + the monster's GenGu
        [InlineData(4013, 1007, 0, 30 + 20 + 10, 30)] // KHBD: EquipType 3, + WuXing + weapon damage
        [InlineData(4016, 1005, 0, 26 + 75, 26)] // PXJF: EquipType 2, + GenGu * 0.75
        [InlineData(4017, 1001, 0, 25 + 18 + 30, 25)] // QSQ: + monster GenGu * 1.2, and it loses 3% of its max HP
        [InlineData(4019, 1001, 0, 25 * 140 / 100, 35)] // SSF: the hit's DamagePct + 40, for the battle
        [InlineData(4020, 1005, 0, 26 + 100, 26)] // TJJ: EquipType 2, + max(WuXing, GenGu)
        [InlineData(4022, 1001, 0, 25 * 2, 25)] // TWFX: + 100% (no NeiGong)
        [InlineData(4027, 1001, 0, 25 - 13, 12)] // YXJF: the request's damage - WuXing * 0.65, for four requests
        [InlineData(4028, 1003, 0, 28 + 130, 28)] // YYGF: both hands EquipType 1, + GenGu * 1.3
        [InlineData(4029, 1001, 0, 25 + 60, 25)] // YYZ: EquipType 0, + WuXing * 3
        public void TheStrikeOfTheHandWithTheSkillDealsItsDamage(int skill, int equip, int hand, int damage, int next)
        {
            this.Bind(skill, equip, hand);
            Assert.Equal(damage, this.Strike());
            Assert.Equal(next, this.Strike());
        }

        [Theory]
        [InlineData(4001, 2, 26 + 24 + 20)] // BMSG: the first strike stores 80% of its damage; the next gets it + WuXing * 1.2
        [InlineData(4015, 2, 26 + 26)] // LYZ: + the damage of the strike before
        [InlineData(4025, 2, 26 + 3)] // XLSBZ: + strikes so far * GenGu * 3%
        [InlineData(4024, 5, 26 + 120)] // WJGZ: 3 layers per EquipType 2 strike, 12 layers + WuXing + GenGu
        public void TheBonusComesWithALaterStrike(int skill, int strikes, int damage)
        {
            this.Bind(skill, 1005, 2);
            for (int i = 1; i < strikes; i++)
            {
                Assert.Equal(26, this.Strike());
            }
            Assert.Equal(damage, this.Strike());
        }

        [Theory]
        [InlineData(4007, 0, 500, 0, 530, 100)] // HGDF: the hit is cancelled, heal WuXing * 1.5
        [InlineData(4010, 1, 500, 25, 500 + 60 + 8, 100)] // JDMZ: right hand, heal 6% of max HP + 35% of the damage
        [InlineData(4026, 0, 200, 25, 200 + 54, 100)] // YHJM: below 30% HP, heal (WuXing + damage) * 1.2
        [InlineData(4021, 0, 500, 25, 540, 100)] // TJQ: at the battle's end heal WuXing * 2
        [InlineData(4008, 0, 1000, 25, 1000, 130)] // HMG: GenGu + 30 for good
        [InlineData(4006, 0, 500, 150 + 25, 500 + 150 + 20, 100)] // HBZQ: the healthier monster loses 15% of its HP, the hero gains it + WuXing
        public void TheStrikeChangesTheHero(int skill, int hand, int hp, int damage, int hpAfterBattle, int genGu)
        {
            this.me[NumericType.HPBase] = hp;
            this.Bind(skill, 1001, hand);
            Assert.Equal(damage, this.Strike());
            this.EndBattle();
            Assert.Equal(hpAfterBattle, this.me[NumericType.HP]);
            Assert.Equal(genGu, this.me[NumericType.GenGu]);
        }

        [Fact]
        public void AThrownWeaponGetsTheCastBonusOfTheBuffs()
        {
            this.Bind(4003, 1001, 0);
            this.Strike();
            this.hero.data.CastWeaponList.Add(new CastEquipData { equipId = 1005, leftCastCount = 3 });
            this.hero.StartBattle();
            long hp = this.foe[NumericType.HP];
            this.hero.CastWeaponAttack();
            Assert.Equal(6 + 20, hp - this.foe[NumericType.HP]); // DGJJ: + WuXing
        }

        [Fact]
        public void RYCXRaisesWuXingAndGenGuUntilTheBattleEnds()
        {
            this.Bind(4018, 1001, 0);
            this.Strike();
            Assert.Equal((28, 140), (this.me[NumericType.WuXing], this.me[NumericType.GenGu]));
            this.EndBattle();
            Assert.Equal((20, 100), (this.me[NumericType.WuXing], this.me[NumericType.GenGu]));
        }

        [Fact]
        public void TZSTHitsAgainAfterTheStrike()
        {
            this.Bind(4023, 1001, 0);
            Assert.Equal(25, this.Strike());
            Tick(1);
            Assert.Equal(1000 - 25 - 30, this.foe[NumericType.HP]);
        }

        [Fact]
        public void LBWBCancelsTheHitOrAddsHalfTheWuXing()
        {
            this.Bind(4014, 1001, 0);
            long damage = this.Strike();
            Assert.Equal(damage == 0 ? 20 : 30, this.me[NumericType.WuXing]);
            Assert.Contains(damage, new long[] { 0, 25 });
        }
    }
}
