/*
 * Wraps the MainPanelMultSelectBtn button from MainPanelPack as an ET entity. The factories add
 * the wrapper under a domain entity with the FairyGUI object as the awake argument, and the awake
 * system below forwards that object to Awake. Awake registers the pair with GObjectHelper and
 * binds the button's controller and five children by index. All bound children are plain FairyGUI
 * references, so Dispose only unregisters the object and sets them to null.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

namespace ET
{
    /// <summary>
    /// Runs when AddChild supplies the object and passes it to the instance Awake, which does the
    /// binding.
    /// </summary>
    public class FUI_MainPanelMultSelectBtnAwakeSystem : AwakeSystem<FUI_MainPanelMultSelectBtn, FairyGUI.GObject>
    {
        public override void Awake(FUI_MainPanelMultSelectBtn self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_MainPanelMultSelectBtn: FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MainPanelMultSelectBtn";
        /// <summary>
        /// Root object, cast to GButton in Awake, so the packaged component must be a button.
        /// </summary>
        public FairyGUI.GButton self;
        public FairyGUI.Controller m_button;
        public FairyGUI.GImage m_n0;
        public FairyGUI.GImage m_n1;
        public FairyGUI.GImage m_n2;
        public FairyGUI.GLoader m_icon;
        public FairyGUI.GTextField m_title;
        public const string URL = "ui://hk794iywuykz5";

		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_MainPanelMultSelectBtn CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MainPanelMultSelectBtn, GObject>(CreateGObject());
        }

        public static ETTask<FUI_MainPanelMultSelectBtn> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MainPanelMultSelectBtn> tcs = ETTask<FUI_MainPanelMultSelectBtn>.Create(true);
            CreateGObjectAsync((go) =>
            {
                  tcs.SetResult(domain.AddChild<FUI_MainPanelMultSelectBtn, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_MainPanelMultSelectBtn Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_MainPanelMultSelectBtn, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Returns the registered wrapper for go if there is one, otherwise creates it, and marks
        /// it isFromFGUIPool in both cases.
        /// </summary>
        public static FUI_MainPanelMultSelectBtn GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_MainPanelMultSelectBtn fui = GObjectHelper.Get<FUI_MainPanelMultSelectBtn>(go);
            if (fui == null)
            {
                fui = Create(domain, go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            if (go == null)
            {
                return;
            }

            GObject = go;

            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = this.Id.ToString();
            }

            // Throws InvalidCastException if go is not a GButton. The registration makes
            // GetFormPool find this wrapper later.
            this.self = (FairyGUI.GButton)go;
            GObjectHelper.Add(this.self, this);


            var comp = go.asCom;
            if (comp != null)
            {
                // Indices must follow the exported child order: three images at 0 to 2, the loader
                // at 3 and the text field at 4.
                this.m_button = comp.GetControllerAt(0);
                this.m_n0 = (FairyGUI.GImage)(comp.GetChildAt(0));
                this.m_n1 = (FairyGUI.GImage)(comp.GetChildAt(1));
                this.m_n2 = (FairyGUI.GImage)(comp.GetChildAt(2));
                this.m_icon = (FairyGUI.GLoader)(comp.GetChildAt(3));
                this.m_title = (FairyGUI.GTextField)(comp.GetChildAt(4));
            }

        }


        /// <summary>
        /// A repeat call stops at the IsDisposed check. There are no child entities to dispose,
        /// only references to clear.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            GObjectHelper.Remove(this.self);
            this.self = null;


            this.m_button = null;
            this.m_n0 = null;
            this.m_n1 = null;
            this.m_n2 = null;
            this.m_icon = null;
            this.m_title = null;
        }
    }
}
