/*
 * Binds a FairyGUI component from MainPanelPack to an ET entity and exposes its controller, image,
 * two text fields and two nested prize buttons by index. Both creation paths, direct and
 * callback-based, end in domain.AddChild, which hands the object to Awake. Awake fills the fields
 * and passes the entity to self.Add. Dispose calls self.Remove, disposes the nested button
 * entities and clears every reference.
 */
using FairyGUI;

namespace ET
{
    public sealed class FUI_CDKeyPrizeCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "CDKeyPrizeCom";
        public FairyGUI.GComponent self;
        public FairyGUI.Controller m_ADCtrl;
        public FairyGUI.GImage m_n88;
        public FairyGUI.GTextField m_InfoText;
        public FairyGUI.GTextField m_title;
        public FUI_NormalPrizeBtn m_YesBtn;
        public FUI_ADPrizeBtn m_ADBtn;

        public const string URL = "ui://hk794iywokyxba";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUI_CDKeyPrizeCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_CDKeyPrizeCom, FairyGUI.GObject>(CreateGObject());
        }

        /// <summary>
        /// The task completes only inside the FairyGUI callback, so an awaiting caller resumes
        /// after the object is built and added under domain.
        /// </summary>
        public static ETTask<FUI_CDKeyPrizeCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_CDKeyPrizeCom> tcs = ETTask<FUI_CDKeyPrizeCom>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_CDKeyPrizeCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_CDKeyPrizeCom Create(Entity domain, FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_CDKeyPrizeCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Reuses the entity that go.Get returns for this type and creates one only when it returns
        /// null; either way isFromFGUIPool is set on the result.
        /// </summary>
        public static FUI_CDKeyPrizeCom GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_CDKeyPrizeCom fui = go.Get<FUI_CDKeyPrizeCom>();
            if (fui == null)
            {
                fui = Create(domain, go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            // A null object leaves the entity unbound: GObject, self and every child field stay
            // null, and Dispose would then fail on the nested buttons.
            if (go == null)
            {
                return;
            }

            this.GObject = go;
            // A blank or whitespace name falls back to the Id, so Id 1001 gives the name "1001".
            if (string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }

            self = (FairyGUI.GComponent)go;

            self.Add(this);

            // Children are fetched by index, so the layout must keep image, info text, title, yes
            // button and ad button at 0 to 4. Inserting a child at 1 would shift the rest and
            // break the casts.
            FairyGUI.GComponent com = go.asCom;
            if (com != null)
            {
                this.m_ADCtrl = com.GetControllerAt(0);
                this.m_n88 = ((FairyGUI.GImage)(com.GetChildAt(0)));
                this.m_InfoText = ((FairyGUI.GTextField)(com.GetChildAt(1)));
                this.m_title = ((FairyGUI.GTextField)(com.GetChildAt(2)));
                this.m_YesBtn = FUI_NormalPrizeBtn.Create(this.domain, com.GetChildAt(3));
                this.m_ADBtn = FUI_ADPrizeBtn.Create(this.domain, com.GetChildAt(4));
            }
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            self.Remove();
            self = null;
            this.m_ADCtrl = null;
            this.m_n88 = null;
            this.m_InfoText = null;
            this.m_title = null;
            // Create added the nested buttons under domain, not under this entity, so they are
            // disposed here explicitly.
            this.m_YesBtn.Dispose();
            this.m_YesBtn = null;
            this.m_ADBtn.Dispose();
            this.m_ADBtn = null;
        }
    }
}
