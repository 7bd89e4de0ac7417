namespace ET
{
    /// <summary>The start of the game: adds the game's components in the order their Awake systems need.</summary>
    public class AppStart_Init : AEvent<EventType.AppStart>
    {
        protected override async ETTask Run(EventType.AppStart args)
        {
            Log.Debug("game start");
            Game.Scene.AddComponent<ConfigComponent>();
            FairyGUI.UIPackage.AddPackage("Data/" + FUIPackage.MainPanelPack);
            FairyGUI.GRoot.inst.AddChild(FUI_MainPanel.CreateInstance(Game.Scene).self);
            await ETTask.CompletedTask;
        }
    }
}
