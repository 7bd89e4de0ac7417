namespace ET
{
    /// <summary>The test switches of the game: IsPCEditorMode runs it as in the editor (no login, no ads, the GM panel).</summary>
    public class TestComponent : Entity
    {
        public static TestComponent Instance;

        public bool IsPCEditorMode => UnityEngine.Application.isEditor;
    }
}
