/*
 * Wraps a FairyGUI button whose first child is its title text. Create adds it under an entity, and
 * the AwakeSystem passes the object on to Awake. Awake registers the button in GObjectHelper and
 * keeps the title field. Dispose, guarded by IsDisposed, unregisters the button and drops both
 * references.
 */
using FairyGUI;

namespace ET
{
    public class FUI_SingleBtnAwakeSystem : AwakeSystem<FUI_SingleBtn, GObject>
    {
        public override void Awake(FUI_SingleBtn self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_SingleBtn : FUI
    {
        public GButton self;
        public GTextField m_title;

        public static FUI_SingleBtn Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_SingleBtn, GObject>(go);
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

            self = (GButton)go;
            GObjectHelper.Add(self, this);

            var com = go.asCom;
            if (com != null)
            {
                // The title is found by position, so child 0 must be a GTextField, or the cast
                // throws.
                m_title = (GTextField)com.GetChildAt(0);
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
            m_title = null;
        }
    }
}
