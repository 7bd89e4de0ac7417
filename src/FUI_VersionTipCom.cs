/*
 * Wraps a FairyGUI component whose first child is a quit button. Awake binds the component in
 * GObjectHelper and creates a FUI_SingleBtn wrapper for that child under the same domain. Dispose,
 * guarded by IsDisposed, unregisters the component and disposes the nested button wrapper.
 */
using FairyGUI;

namespace ET
{
    public class FUI_VersionTipComAwakeSystem : AwakeSystem<FUI_VersionTipCom, GObject>
    {
        public override void Awake(FUI_VersionTipCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_VersionTipCom : FUI
    {
        public GComponent self;
        public FUI_SingleBtn m_QuitBtn;

        public static FUI_VersionTipCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_VersionTipCom, GObject>(go);
        }

        public void Awake(GObject go)
        {
            if (go == null)
            {
                return;
            }

            GObject = go;

            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

            self = (GComponent)go;
            GObjectHelper.Add(self, this);

            var com = go.asCom;
            if (com != null)
            {
                // Child 0 gets its own wrapper, which registers that child in GObjectHelper too.
                m_QuitBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(0));
            }
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            GObjectHelper.Remove(self);
            self = null;
            // The nested wrapper's Dispose removes its own GObjectHelper binding.
            m_QuitBtn.Dispose();
            m_QuitBtn = null;
        }
    }
}
