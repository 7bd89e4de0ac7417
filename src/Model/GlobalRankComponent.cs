using DG.Tweening;

namespace ET
{
    /// <summary>The rank lists (leaderboards) of the main panel's rank view, refreshed by RankLoop.</summary>
    public class GlobalRankComponent : Entity
    {
        public static GlobalRankComponent Instance;

        public FUI_RankCom rankCom;
        public Tweener RankLoop;
    }
}
