namespace ET
{
    /// <summary>Changes the engine scene; the scene in use is SceneName.</summary>
    public class SceneChangeComponent : Entity
    {
        public string SceneName;
    }

    public static class SceneChangeComponentSystem
    {
        /// <summary>Loads the scene and completes when it is in; scenes are not written here, so it is in at once.</summary>
        public static async ETTask ChangeSceneAsync(this SceneChangeComponent self, string sceneName)
        {
            XAssetLoader.LoadScene(sceneName);
            self.SceneName = sceneName;
            await ETTask.CompletedTask;
        }
    }
}
