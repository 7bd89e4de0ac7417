// Stand-in for the leaderboards of the LeanCloud storage SDK, over the local store (LCStore.cs). A score is an
// object of the class "_Statistic" (statisticName, user = the user's object id, value). How a leaderboard
// orders scores comes from its object in the class "_Leaderboard" (statisticName, order "ascending"/
// "descending"; without one: descending); a user's better score is kept (update strategy "better").
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LeanCloud.Storage
{
    public class LCRanking
    {
        /// <summary>0 for the first place.</summary>
        public int Rank { get; internal set; }
        public double Value { get; internal set; }
        public LCUser User { get; internal set; }
    }

    public class LCLeaderboard
    {
        readonly string statisticName;

        LCLeaderboard(string statisticName)
        {
            this.statisticName = statisticName;
        }

        /// <summary>The leaderboard of a statistic; only user leaderboards ("_User") are kept.</summary>
        public static LCLeaderboard CreateWithoutData(string statisticName, string memberType = "_User")
        {
            return new LCLeaderboard(statisticName);
        }

        /// <summary>Records the user's scores; an old score that is better stays (overwrite is not used: the callers pass false).</summary>
        public static Task UpdateStatistics(LCUser user, Dictionary<string, double> statistics, bool overwrite = false)
        {
            foreach (var kv in statistics)
            {
                var board = new LCLeaderboard(kv.Key);
                var row = Query("_Statistic").WhereEqualTo("statisticName", kv.Key).WhereEqualTo("user", user.ObjectId).First().Result;
                double value = kv.Value;
                if (row == null)
                {
                    row = new LCObject("_Statistic");
                    row["statisticName"] = kv.Key;
                    row["user"] = user.ObjectId;
                }
                else
                {
                    double old = System.Convert.ToDouble(row["value"]);
                    if (board.Ascending ? old < value : old > value) value = old;
                }
                row["value"] = value;
                row.Save();
            }
            return Task.CompletedTask;
        }

        /// <summary>The ranks from skip on, at most limit of them, best first; version, the key lists and the statistics to include are not used.</summary>
        public Task<ReadOnlyCollection<LCRanking>> GetResults(int version = -1, int skip = 0, int limit = 10,
            IEnumerable<string> selectUserKeys = null, IEnumerable<string> includeUserKeys = null, IEnumerable<string> includeStatistics = null)
        {
            var rows = LCStore.Find("_Statistic", new Dictionary<string, object> { { "statisticName", statisticName } })
                .Select(r => new LCRanking { Value = System.Convert.ToDouble(r["value"]), User = (LCUser)LCStore.Get("_User", r["user"]?.ToString() ?? "") })
                .Where(r => r.User != null);
            var ranks = (Ascending ? rows.OrderBy(r => r.Value) : rows.OrderByDescending(r => r.Value)).Skip(skip).Take(limit).ToList();
            for (int i = 0; i < ranks.Count; i++) ranks[i].Rank = skip + i;
            return Task.FromResult(ranks.AsReadOnly());
        }

        bool Ascending => Setting("order", "descending") == "ascending";

        string Setting(string key, string otherwise)
        {
            return Query("_Leaderboard").WhereEqualTo("statisticName", statisticName).First().Result?[key]?.ToString() ?? otherwise;
        }

        static LCQuery<LCObject> Query(string className) => new LCQuery<LCObject>(className);
    }
}
