using UnityEngine;

namespace ET
{
    /// <summary>The GM panel of the main panel (editor only) and the log viewer it toggles.</summary>
    public class GlobalGMComponent : Entity
    {
        public static bool isGMState;

        public FUI_MainPanelGMCom GMCom => FUI_MainPanelComponent.Instance.mainPanel.m_GMCom;
        public GameObject Reporter => GlobalComponent.Instance.Reporter;
    }
}
