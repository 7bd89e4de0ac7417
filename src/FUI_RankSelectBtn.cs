/*
 * Wraps a FairyGUI button. Awake stores the button, names the wrapper after its Id when it has no
 * name, and registers it in GObjectHelper. Dispose runs only once; it unregisters the button and
 * clears the reference.
 */
using FairyGUI;

namespace ET
{
    public sealed class FUI_RankSelectBtn : FUI
    {
        public GButton self;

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
