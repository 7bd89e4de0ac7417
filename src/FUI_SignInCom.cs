/*
 * Wraps a FairyGUI component that holds a prize list. Create adds the wrapper as a child of the
 * given entity, with the object as the awake argument, and the AwakeSystem forwards that object to
 * Awake. Awake binds the object in GObjectHelper and takes child 0 as the list. Dispose undoes
 * this once.
 */
using FairyGUI;

namespace ET
{
    public class FUI_SignInComAwakeSystem : AwakeSystem<FUI_SignInCom, GObject>
    {
        public override void Awake(FUI_SignInCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_SignInCom : FUI
    {
        public GComponent self;
        public GList m_PrizeList;

        public static FUI_SignInCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_SignInCom, GObject>(go);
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
                // Child 0 must be a GList, or this cast throws InvalidCastException.
                m_PrizeList = (GList)com.GetChildAt(0);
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
            m_PrizeList = null;
        }
    }
}
