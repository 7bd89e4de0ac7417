namespace ET
{
    /// <summary>The start of the game: adds the game's components in the order their Awake systems need.</summary>
    public class AppStart_Init : AEvent<EventType.AppStart>
    {
        protected override async ETTask Run(EventType.AppStart args)
        {
            Log.Debug("game start");
            Game.Scene.AddComponent<ConfigComponent>();
            Game.Scene.AddComponent<TestComponent>();
            Game.Scene.AddComponent<GlobalComponent>().RequestUserPermission();
            Game.Scene.AddComponent<GlobalGameComponent>();
            Game.Scene.AddComponent<GameRecordComponent>();
            Game.Scene.AddComponent<TapSDKComponent>();
            Game.Scene.AddComponent<FCMComponent>();
            Game.Scene.AddComponent<CSJADComponent>();
            Game.Scene.AddComponent<GameADManagerComponent>();
            FairyGUI.UIPackage.AddPackage("Data/" + FUIPackage.MainPanelPack);
            FUI_MainPanel panel = FUI_MainPanel.CreateInstance(Game.Scene);
            FairyGUI.GRoot.inst.AddChild(panel.self);
            Game.Scene.AddComponent<FUI_MainPanelComponent, FUI_MainPanel>(panel);
            Game.Scene.AddComponent<GlobalMusicComponent>().PlayBGM();
            Game.Scene.AddComponent<GlobalRankComponent>();
            Game.Scene.AddComponent<GlobalGMComponent>();
            Game.Scene.AddComponent<GlobalPrefabPoolManagerComponent>();
            Game.Scene.AddComponent<GlobalCameraComponent>();
            Game.Scene.AddComponent<WJSSGameComponent>();
            // a login kept from an earlier start (taken by the main panel): its steps run now that all is there
            if (TapSDKComponent.Instance.currentUser != null)
            {
                TapSDKComponent.Instance.AfterLogin();
            }
            await ETTask.CompletedTask;
        }
    }
}
