/*
 * Handles the return to the main scene: loads the Init scene through a temporary
 * SceneChangeComponent, unloads the game scene by path, shows the main panel again, resumes the
 * rank loop and disposes the game scene entity last.
 */
using System;
using FairyGUI;

namespace ET
{
    public class ReturnMainSceneEvent : AEvent<EventType.ReturnMainScene>
    {
        protected override async ETTask Run(EventType.ReturnMainScene para)
        {
            await Game.Scene.AddComponent<SceneChangeComponent>().ChangeSceneAsync("Init");
            Game.Scene.RemoveComponent<SceneChangeComponent>();
            XAssetLoader.UnLoadScene(para.ScenePath);
            FUI_MainPanelComponentSystem.ShowMainPanel(FUI_MainPanelComponent.Instance);
            GlobalRankComponentSystem.ContinueLoop(GlobalRankComponent.Instance);
            para.GameScene.Dispose();
        }
    }
}
