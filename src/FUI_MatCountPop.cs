/*
 * Wraps the MatCountPop combo box from MainPanelPack as an ET entity. The factories add it under a
 * domain entity with the FairyGUI object, and the awake system forwards that object to Awake.
 * Awake registers the pair with GObjectHelper and binds the controller, three graphs and the title
 * by index. Dispose unregisters the object and sets those references to null, since none of them
 * is a wrapper entity.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

namespace ET
{
    /// <summary>
    /// Passes the awake argument from AddChild to the instance Awake.
    /// </summary>
    public class FUI_MatCountPopAwakeSystem : AwakeSystem<FUI_MatCountPop, FairyGUI.GObject>
    {
        public override void Awake(FUI_MatCountPop self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_MatCountPop: FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MatCountPop";
        /// <summary>
        /// Root object, cast to GComboBox in Awake, so the packaged component must be a combo box.
        /// </summary>
        public FairyGUI.GComboBox self;
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_n0;
        public FairyGUI.GGraph m_n1;
        public FairyGUI.GGraph m_n2;
        public FairyGUI.GTextField m_title;
        public const string URL = "ui://hk794iywrgi2bs";

		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_MatCountPop CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MatCountPop, GObject>(CreateGObject());
        }

        public static ETTask<FUI_MatCountPop> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MatCountPop> tcs = ETTask<FUI_MatCountPop>.Create(true);
            CreateGObjectAsync((go) =>
            {
                  tcs.SetResult(domain.AddChild<FUI_MatCountPop, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_MatCountPop Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_MatCountPop, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Returns the wrapper registered for go, or a new one, flagged isFromFGUIPool.
        /// </summary>
        public static FUI_MatCountPop GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_MatCountPop fui = GObjectHelper.Get<FUI_MatCountPop>(go);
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

            // Throws InvalidCastException for any object that is not a GComboBox. Registration
            // enables later GObjectHelper lookups.
            this.self = (FairyGUI.GComboBox)go;
            GObjectHelper.Add(this.self, this);


            var comp = go.asCom;
            if (comp != null)
            {
                // Binding follows child order: graphs at 0 to 2 and the title at 3, with the
                // controller at index 0.
                this.m_button = comp.GetControllerAt(0);
                this.m_n0 = (FairyGUI.GGraph)(comp.GetChildAt(0));
                this.m_n1 = (FairyGUI.GGraph)(comp.GetChildAt(1));
                this.m_n2 = (FairyGUI.GGraph)(comp.GetChildAt(2));
                this.m_title = (FairyGUI.GTextField)(comp.GetChildAt(3));
            }

        }


        /// <summary>
        /// Runs once thanks to the IsDisposed guard. It only clears references after unregistering.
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
            this.m_title = null;
        }
    }
}
