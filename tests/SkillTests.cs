using System.Linq;
using ET;
using Xunit;

namespace Tests
{
    /// <summary>Each ZhaoShi on a hand in a battle the hero starts with a left swipe: hero Damage 20, WuXing 10,
    /// GenGu 50; the monster (GenGu 30) strikes back for 6 between the hero's strikes (left, right, left...).</summary>
    public class SkillTests : Play
    {
        private static void Fight(int skill, bool onRight, int left, int right, int monsterHp, long heroHp, int strikes)
        {
            EnterRun();
            Board((0, 2011), (0, 2011), (0, 2011), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001), (2, 2001));
            UnitConfigCategory.Instance.Get(2011).SkillBookRate = 0;
            Hero.CardEntity.numCom[NumericType.WuXingBase] = 10;
            Hero.CardEntity.numCom[NumericType.GenGuBase] = 50;
            Hero.CardEntity.numCom[NumericType.HPBase] = heroHp;
            Hero.LeftWeaponComList[0].BindEquip(left);
            Hero.RightWeaponComList[0].BindEquip(right);
            (onRight ? Hero.RightWeaponComList : Hero.LeftWeaponComList)[0].BindSkill(skill);
            Monster.numCom[NumericType.GenGuBase] = 30;
            if (monsterHp > 0)
            {
                Monster.numCom[NumericType.MaxHPBase] = monsterHp;
            }
            Swipe(-100, 0, 0.1f);
            Wait(1.2f * strikes - 0.5f);
        }

        private static WJSSBlockCardEntity Monster => Wave.CurrentCardArr[0];

        [Theory]
        [InlineData(4002, 1003, 1001, new[] { 65, 25 })] // DGBF: GenGu x0.75 on a type-1 weapon
        [InlineData(4003, 1001, 1001, new[] { 35, 35, 35 })] // DGJJ: WuXing for its strikes, refreshed
        [InlineData(4009, 1001, 1001, new[] { 31, 25 })] // JDJS: WuXing x0.65 on the left hand
        [InlineData(4012, 1001, 1001, new[] { 55, 25 })] // JYBGZ: the monster's GenGu while it has over 35% HP
        [InlineData(4013, 1007, 1001, new[] { 50, 25 })] // KHBD: WuXing + weapon damage on a type-3 weapon
        [InlineData(4016, 1005, 1001, new[] { 63, 25 })] // PXJF: GenGu x0.75 on a type-2 weapon
        [InlineData(4020, 1005, 1001, new[] { 76, 25 })] // TJJ: the higher of WuXing and GenGu on a type-2 weapon
        [InlineData(4022, 1001, 1001, new[] { 50, 25 })] // TWFX: +100%
        [InlineData(4015, 1001, 1001, new[] { 25, 25, 75 })] // LYZ: the last two strikes
        [InlineData(4004, 1001, 1001, new[] { 100, 25, 25 })] // DLJGZ: +300% while its strike leads
        [InlineData(4029, 1001, 1001, new[] { 55, 25 })] // YYZ: WuXing x3 from a type-0 weapon, for its strike
        [InlineData(4028, 1003, 1004, new[] { 93, 32 })] // YYGF: GenGu x1.3 when both hands are type 1, for its strike
        [InlineData(4024, 1005, 1006, new[] { 26, 29, 26, 29, 86 })] // WJGZ: WuXing+GenGu per 12 layers of type-2 strikes
        [InlineData(4025, 1001, 1001, new[] { 25, 26, 28 })] // XLSBZ: strikes so far x GenGu x3%
        [InlineData(4001, 1001, 1001, new[] { 25, 57, 25 })] // BMSG: 80% of a strike and WuXing x1.2 paid on the next
        [InlineData(4005, 1001, 1001, new[] { 35, 42, 50 })] // DZXY: GenGu/5 + the strikes' sum/5
        [InlineData(4027, 1001, 1001, new[] { 19, 19 })] // YXJF: minus WuXing x0.65 on its next requests
        public void ZhaoShiChangeTheStrikes(int skill, int left, int right, int[] strikes)
        {
            Fight(skill, false, left, right, 10000, 1000, strikes.Length);
            Assert.Equal(strikes, WJSSBattleInfoComponent.Instance.ChuZhaoList.Select(c => c.Damage));
        }

        [Fact]
        public void JWDFAddsGenGuOnARightHandLance()
        {
            Fight(4011, true, 1001, 1008, 10000, 1000, 2);
            Assert.Equal(new[] { 25, 80 }, WJSSBattleInfoComponent.Instance.ChuZhaoList.Select(c => c.Damage));
        }

        [Fact]
        public void AThrownWeaponGetsTheCastBonusOfTheBuffs()
        {
            Fight(4003, false, 1001, 1001, 10000, 1000, 1);
            Hero.data.CastWeaponList.Add(new CastEquipData { equipId = 1005, leftCastCount = 3 });
            long hp = Monster.numCom[NumericType.HP];
            Hero.CastWeaponAttack();
            Assert.Equal(6 + 10, hp - Monster.numCom[NumericType.HP]); // DGJJ: WuXing on a thrown weapon too
        }

        [Theory]
        [InlineData(4007, false, 0, 500, 1, NumericType.HP, 515)] // HGDF: cancels the strike, heals WuXing x1.5
        [InlineData(4021, false, 0, 500, 3, NumericType.HP, 500 - 12 + 20)] // TJQ: heals WuXing x2 when the battle ends
        [InlineData(4010, true, 10000, 500, 2, NumericType.HP, 500 - 6 + 60 + 8)] // JDMZ: right hand, 6% MaxHP + 35% of the strike
        [InlineData(4026, false, 10000, 200, 1, NumericType.HP, 200 + 42)] // YHJM: under 30% HP, (WuXing + strike) x1.2
        [InlineData(4018, false, 10000, 1000, 1, NumericType.WuXing, 14)] // RYCX: +40% WuXing for the battle
        [InlineData(4008, false, 10000, 1000, 1, NumericType.GenGu, 80)] // HMG: GenGu +30 for good
        public void ZhaoShiChangeTheHero(int skill, bool onRight, int monsterHp, long heroHp, int strikes, NumericType stat, long expected)
        {
            Fight(skill, onRight, 1001, 1001, monsterHp, heroHp, strikes);
            Assert.Equal(expected, Hero.CardEntity.numCom[stat]);
        }

        [Theory]
        [InlineData(4019, 35 + 35)] // SSF: the monster takes 40% more
        [InlineData(4017, 300 + 61 + 25)] // QSQ: 3% of the monster's MaxHP off and its GenGu x1.2 on
        [InlineData(4023, 25 + 15 + 25)] // TZST: a second hit of GenGu x0.3 after 0.6 s
        [InlineData(4006, 1500 + 25 + 25)] // HBZQ: 15% of the monster's HP while its share is above the hero's
        public void ZhaoShiHitTheMonster(int skill, int loss)
        {
            Fight(skill, false, 1001, 1001, 10000, 500, 2);
            Assert.Equal(10000 - loss, Monster.numCom[NumericType.HP]);
        }

        [Fact]
        public void RYCXIsUndoneWhenTheBattleEnds()
        {
            Fight(4018, false, 1001, 1001, 0, 1000, 3);
            Assert.True(Hero.faceCard.IsDead());
            Assert.Equal(10, Hero.CardEntity.numCom[NumericType.WuXing]);
        }

        [Fact]
        public void LBWBDodgesOrGainsWuXing()
        {
            Fight(4014, false, 1001, 1001, 10000, 1000, 1);
            bool dodged = Hero.faceCard.numCom[NumericType.HP] == 10000;
            Assert.Equal(dodged ? 10 : 15, Hero.CardEntity.numCom[NumericType.WuXing]);
            WJSSBattleInfoComponent.Instance.ClearBuff();
            Assert.Equal(10, Hero.CardEntity.numCom[NumericType.WuXing]); // the gain ends with the buff
        }
    }
}
