using System.Collections.Generic;

namespace ET
{
    /// <summary>The game's one screen, the main panel; its logic is in FUI_MainPanelComponentSystem.</summary>
    public class FUI_MainPanelComponent : Entity
    {
        public static FUI_MainPanelComponent Instance;

        public FUI_MainPanel mainPanel;
        public NumericComponent numCom;
        public int TodayPrizeNum;
        public List<SignInPrizeEntity> XBCQPrizeList;
    }
}
