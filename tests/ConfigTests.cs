using System.Linq;
using ET;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts and quits the game once to load the shipped tables, then checks that they fit the
    /// board code. It checks the map groups, the equipment pools against the rows of the board, ids
    /// that one table points at in another, and the match between logic class names and the skill
    /// and material rows.
    /// </summary>
    public class ConfigTests
    {
        // The shipped tables fit what the board code assumes of them.
        [Fact]
        public void TheTablesLoadAtStartAndFitTheBoard()
        {
            // The table instances stay readable after OnApplicationQuit, which the checks below
            // rely on.
            CodeLoader.Instance.Start();
            CodeLoader.Instance.OnApplicationQuit();
            CommonConfig common = CommonConfigCategory.Instance.Get(1001);
            var maps = WJSSMapConfigCategory.Instance;
            // three stage groups and the event group, each able to show two doors after one level is played
            foreach (int start in new[] { 1011, 1021, 1031, 2001 })
            {
                // Each group's start id plus 2 must exist.
                Assert.True(maps.Contain(start + 2), "group " + start);
            }
            // No fourth stage group.
            Assert.False(maps.Contain(1041));
            // For example, with 2 cards per monster the 11 monster ids give 22 rows; with 4 rows
            // per equipment row, the ceiling division gives (22 + 3) / 4 = 6, so each pool needs a
            // total weight of at least 18.
            int rows = (2011 - 2001 + 1) * common.CardCountPerMonster;
            int equipRows = (rows + common.EquipRowCount - 1) / common.EquipRowCount;
            foreach (WJSSMapConfig map in maps.GetAll().Values)
            {
                Assert.True(map.EquipId.Sum(id => WJSSEquipConfigCategory.Instance.Get(id).CountWeight) >= 3 * equipRows, "equipment pool of " + map.Id);
                Assert.All(map.JPEquipId, id => WJSSEquipConfigCategory.Instance.Get(id));
                Assert.All(map.SkillBooks, id => WJSSSkillConfigCategory.Instance.Get(id));
                Assert.True(map.MatName.Split('|').Length >= 2);
            }
            Assert.True(common.HPRate.Length > 4 && common.DamageRate.Length > 4);
            Assert.Equal(4, common.GameDegreeRate.Length);
            Assert.All(Enumerable.Range(2001, 11), id => UnitConfigCategory.Instance.Get(id));
            Assert.All(Enumerable.Range(2001, 11).Concat(Enumerable.Range(2021, 11)), id => WJSSMatConfigCategory.Instance.Get(id));
            Assert.All(WJSSSkillConfigCategory.Instance.GetAll().Values.Where(s => s.NeedMat > 0), s => WJSSMatConfigCategory.Instance.Get(s.NeedMat));
            Assert.All(SignInPrizeConfigCategory.Instance.GetAll().Values, p => Assert.All(p.MatIdArr, id => WJSSMatConfigCategory.Instance.Get(id)));
            // Id 1000 plus the row count must exist, as it does when the ids run from 1001 with no
            // gaps.
            Assert.True(SignInPrizeConfigCategory.Instance.Contain(1000 + SignInPrizeConfigCategory.Instance.GetAll().Count));
            // every skill logic class has a skill row, and every class a row names exists
            var game = typeof(ConfigComponent).Assembly;
            var named = WJSSSkillConfigCategory.Instance.GetAll().Values.Where(s => s.SkillLogicCom != "").Select(s => s.SkillLogicCom).ToHashSet();
            // Type names ending in LogicComponent, leaving out WJSS ones, must equal exactly the
            // set the skill rows name.
            Assert.Equal(game.GetTypes().Where(t => t.Name.EndsWith("LogicComponent") && !t.Name.StartsWith("WJSS")).Select(t => t.Name).ToHashSet(), named);
            Assert.All(WJSSMatConfigCategory.Instance.GetAll().Values, m => Assert.NotNull(game.GetType("ET." + m.SelectLogicCom)));
            Assert.Contains(MusicClipConfigCategory.Instance.GetAll().Values, c => c.ClipName == "bgm");
            Assert.Contains(MusicClipConfigCategory.Instance.GetAll().Values, c => c.ClipName == CommonValue.ShangClip);
        }
    }
}
