/*
 * Wraps a FairyGUI popup component, made of a graph and a list, in an ET entity so game code can
 * reach its children as typed fields. Each factory that builds a wrapper ends in domain.AddChild,
 * which raises Awake with the GObject. For a non-null object, Awake caches the children and
 * registers the wrapper in GObjectHelper, and Dispose removes that registration.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    /// <summary>
    /// Binds the MatCountPop_popup component of MainPanelPack. Its AwakeSystem is in
    /// FUI_MatCountPop_popupAwakeSystem.cs.
    /// </summary>
    public sealed class FUI_MatCountPop_popup : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MatCountPop_popup";
        public GComponent self;
        public GGraph m_n0;
        public GList m_list;
        public const string URL = "ui://hk794iywrgi2br";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_MatCountPop_popup CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MatCountPop_popup, GObject>(CreateGObject());
        }

        public static ETTask<FUI_MatCountPop_popup> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MatCountPop_popup> tcs = ETTask<FUI_MatCountPop_popup>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_MatCountPop_popup, GObject>(go)); });
            return tcs;
        }
        public static FUI_MatCountPop_popup Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_MatCountPop_popup, GObject>(go);
        }

        /// <summary>
        /// Reuses the wrapper already registered for go and creates one only when the lookup finds
        /// none. The pool flag is set on both paths, so two calls on the same go return the same
        /// instance.
        /// </summary>
        public static FUI_MatCountPop_popup GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_MatCountPop_popup>(go);
            if (ui == null)ui = Create(domain, go);
            ui.isFromFGUIPool = true;
            return ui;
        }
        
        public void Awake(FairyGUI.GObject go)
        {
            if(go == null)
            {
                return;
            }

            this.GObject = go;

            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            // The cast throws if go is not a GComponent, because the null check above only covers
            // a missing object.
            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Children are read by position, so index 0 must be the graph and index 1 the list
                // in the package layout.
                this.m_n0 = (GGraph)com.GetChildAt(0);
                this.m_list = (GList)com.GetChildAt(1);
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            GObjectHelper.Remove(self);
            self = null;
            this.m_n0 = null;
            this.m_list = null;
        }
    }
}
