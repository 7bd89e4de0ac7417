/*
 * Wraps the NormalPrizeBtn button in an ET entity with typed fields: one controller, three images
 * and a title field. domain.AddChild triggers Awake through the AwakeSystem. Awake casts the
 * object to GButton, binds controller 0 and children 0 to 3, and registers the wrapper in
 * GObjectHelper. Dispose undoes the registration and clears the fields. No nested wrappers are
 * created, so there is nothing extra to release.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_NormalPrizeBtnAwakeSystem : AwakeSystem<FUI_NormalPrizeBtn, GObject>
    {
        public override void Awake(FUI_NormalPrizeBtn self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_NormalPrizeBtn : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "NormalPrizeBtn";
        public GButton self;
        public Controller m_button;
        public GImage m_n0;
        public GImage m_n1;
        public GImage m_n2;
        public GTextField m_title;
        public const string URL = "ui://hk794iywdq26ax";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_NormalPrizeBtn CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_NormalPrizeBtn, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task resolves when FairyGUI's callback runs, and AddChild happens inside that
        /// callback.
        /// </summary>
        public static ETTask<FUI_NormalPrizeBtn> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_NormalPrizeBtn> tcs = ETTask<FUI_NormalPrizeBtn>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_NormalPrizeBtn, GObject>(go)); });
            return tcs;
        }
        public static FUI_NormalPrizeBtn Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_NormalPrizeBtn, GObject>(go);
        }

        /// <summary>
        /// Reuses the wrapper registered for go or creates a new one, then sets the pool flag on
        /// whichever it returns.
        /// </summary>
        public static FUI_NormalPrizeBtn GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_NormalPrizeBtn>(go);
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

            // Whitespace-only names count as blank, so a name of " " is replaced by the Id.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            // The cast throws unless go is a GButton.
            this.self = (GButton)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Controller and child indexes are positional and must match the button's layout
                // in the package.
                this.m_button = com.GetControllerAt(0);
                this.m_n0 = (GImage)com.GetChildAt(0);
                this.m_n1 = (GImage)com.GetChildAt(1);
                this.m_n2 = (GImage)com.GetChildAt(2);
                this.m_title = (GTextField)com.GetChildAt(3);
            }
        }
        
        public override void Dispose()
        {
            // Repeated calls return here without touching the fields again.
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Unregistering stops GetFormPool from handing out this disposed wrapper for the same
            // object.
            GObjectHelper.Remove(self);
            self = null;
            this.m_button = null;
            this.m_n0 = null;
            this.m_n1 = null;
            this.m_n2 = null;
            this.m_title = null;
        }
    }
}
