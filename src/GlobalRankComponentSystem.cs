/*
 * Shows and updates two LeanCloud leaderboards, fastest win time and kill count, in the main
 * panel's rank list. StartRankLoop fetches the win-time board once, then uses a looping DOTween
 * tween as a 120-second timer that refetches both boards each cycle; PauseLoop and ContinueLoop
 * pause and resume that tween. The push methods send the current TapSDK user's score. In PC editor
 * mode the loop and pushes do nothing, while the fetches themselves have no such check.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using LeanCloud.Storage;

namespace ET
{
    public static class GlobalRankComponentSystem
    {
        public static void StartRankLoop(this GlobalRankComponent self)
        {
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
            }

            self.GetWinTimeRankResult().Coroutine();
            int start = 0;
            int end = 1;
            // The tween moves a throwaway int from 0 to 1 over 120 seconds; SetLoops(-1) repeats
            // it forever and OnStepComplete fires at the end of each cycle, so both boards refresh
            // every 120 seconds.
            self.RankLoop = DOTween.To(() => start, x => start = x, end, 120f)
                .SetLoops(-1)
                .OnStepComplete(() =>
                {
                    self.GetWinTimeRankResult().Coroutine();
                    // Both fetches fill the same m_RankList, so the rows on screen come from the
                    // one that finishes last.
                    self.GetKillRankResult().Coroutine();
                });
        }

        public static void PauseLoop(this GlobalRankComponent self)
        {
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
            }

            // RankLoop is only set by StartRankLoop, so that call must come first.
            self.RankLoop.Pause();
        }

        public static void ContinueLoop(this GlobalRankComponent self)
        {
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
            }

            self.RankLoop.Play();
        }

        public static async ETTask PushWinTimeRankResult(this GlobalRankComponent self, int seconds)
        {
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
            }

            Dictionary<string, double> statistics = new Dictionary<string, double>();
            // The statistic name must match the leaderboard name read back in
            // GetWinTimeRankResult.
            statistics.Add("WinTimeRank", seconds);
            await LCLeaderboard.UpdateStatistics(TapSDKComponent.Instance.currentUser, statistics, false);
        }

        public static async ETTask PushKillRankResult(this GlobalRankComponent self, int count)
        {
            if (TestComponent.Instance.IsPCEditorMode)
            {
                return;
            }

            Dictionary<string, double> statistics = new Dictionary<string, double>();
            statistics.Add("KillRank", count);
            await LCLeaderboard.UpdateStatistics(TapSDKComponent.Instance.currentUser, statistics, false);
        }

        public static async ETTask GetWinTimeRankResult(this GlobalRankComponent self)
        {
            LCLeaderboard leaderboard = LCLeaderboard.CreateWithoutData("WinTimeRank", "_User");
            int version = -1;
            int skip = 0;
            // Version -1, skip 0 and limit 20 request the top twenty rows; username and nickname
            // are selected so the user fields read below are filled in.
            int limit = 20;
            List<string> selectKeys = new List<string>();
            selectKeys.Add("username");
            selectKeys.Add("nickname");
            IEnumerable<LCRanking> results = await leaderboard.GetResults(version, skip, limit, selectKeys, null, null);
            // The list is cleared only once the results arrive, so the rows of a fetch that ran
            // at the same time are not kept beside them.
            self.rankCom.m_RankList.RemoveChildrenToPool();
            foreach (LCRanking ranking in results)
            {
                // The value is cast to whole seconds and formatted by TimeHelper.GetPlayTime.
                int seconds = (int)ranking.Value;
                int rank = ranking.Rank;
                string nickname = ranking.User["nickname"].ToString();
                GComponent item = self.rankCom.m_RankList.AddItemFromPool().asCom;
                // Rank is shown one higher, so rank 0 displays as 1.
                item.GetChild("RankIndex").asTextField.text = (rank + 1).ToString();
                item.GetChild("PlayerName").asTextField.text = nickname;
                item.GetChild("Time").asTextField.text = TimeHelper.GetPlayTime(seconds);
                // IsMe is set to 1 when the row's username equals the current user's, marking the
                // player's own row.
                item.GetController("IsMe").selectedIndex = ranking.User.Username == TapSDKComponent.Instance.currentUser.Username ? 1 : 0;
            }
        }

        public static async ETTask GetKillRankResult(this GlobalRankComponent self)
        {
            LCLeaderboard leaderboard = LCLeaderboard.CreateWithoutData("KillRank", "_User");
            int version = -1;
            int skip = 0;
            int limit = 20;
            List<string> selectKeys = new List<string>();
            selectKeys.Add("username");
            selectKeys.Add("nickname");
            IEnumerable<LCRanking> results = await leaderboard.GetResults(version, skip, limit, selectKeys, null, null);
            self.rankCom.m_RankList.RemoveChildrenToPool();
            foreach (LCRanking ranking in results)
            {
                int rank = ranking.Rank;
                string nickname = ranking.User["nickname"].ToString();
                GComponent item = self.rankCom.m_RankList.AddItemFromPool().asCom;
                item.GetChild("RankIndex").asTextField.text = (rank + 1).ToString();
                item.GetChild("PlayerName").asTextField.text = nickname;
                // The kill count is shown as the raw double value.
                item.GetChild("Kill").asTextField.text = ranking.Value.ToString();
                item.GetController("IsMe").selectedIndex = ranking.User.Username == TapSDKComponent.Instance.currentUser.Username ? 1 : 0;
            }
        }

        public class AwakeSystem : AwakeSystem<GlobalRankComponent>
        {
            public override void Awake(GlobalRankComponent self)
            {
                GlobalRankComponent.Instance = self;
                self.rankCom = FUI_MainPanelComponent.Instance.mainPanel.m_RankCom;
                // Rank controller page 1 shows the board; clicking the mask returns it to page 0.
                FUI_MainPanelComponent.Instance.mainPanel.m_RankBtn.self.onClick.Set(() => FUI_MainPanelComponent.Instance.mainPanel.m_RankCtrl.selectedIndex = 1);
                FUI_MainPanelComponent.Instance.mainPanel.m_RankMask.onClick.Set(() =>
                {
                    FUI_MainPanelComponent.Instance.mainPanel.m_RankCtrl.selectedIndex = 0;
                });
            }
        }

        public class DestroySystem : DestroyBeforeSystem<GlobalRankComponent>
        {
            public override void Destroy(GlobalRankComponent self)
            {
            }
        }
    }
}
