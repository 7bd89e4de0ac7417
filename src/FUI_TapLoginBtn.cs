/*
 * Wraps a FairyGUI button that has no named children. Create adds the wrapper under an entity with
 * the object as argument, and the AwakeSystem forwards the object to Awake. Awake keeps the button
 * and registers it in GObjectHelper. Dispose runs once; it removes that binding and clears the
 * field.
 */
using FairyGUI;

namespace ET
{
    public class FUI_TapLoginBtnAwakeSystem : AwakeSystem<FUI_TapLoginBtn, GObject>
    {
        public override void Awake(FUI_TapLoginBtn self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_TapLoginBtn : FUI
    {
        public GButton self;

        public static FUI_TapLoginBtn Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_TapLoginBtn, GObject>(go);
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

            // The cast throws InvalidCastException if the object is not a GButton.
            self = (GButton)go;
            GObjectHelper.Add(self, this);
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
        }
    }
}
