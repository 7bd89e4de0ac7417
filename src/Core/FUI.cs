using FairyGUI;

namespace ET
{
    /// <summary>Base of the generated FUI_* wrappers: the entity bound to one FairyGUI object.</summary>
    public class FUI : Entity
    {
        public GObject GObject;
        public string Name;
        /// <summary>Set when the wrapper was taken for a pooled list item: the object belongs to the list's pool.</summary>
        public bool isFromFGUIPool;

        public bool Visible
        {
            get => this.GObject != null && this.GObject.visible;
            set
            {
                if (this.GObject != null)
                    this.GObject.visible = value;
            }
        }

        public void MakeFullScreen() => this.GObject?.MakeFullScreen();

        public override void Dispose()
        {
            if (this.IsDisposed)
                return;
            base.Dispose();
            if (!this.isFromFGUIPool)
                this.GObject?.Dispose();
            this.GObject = null;
        }
    }
}

