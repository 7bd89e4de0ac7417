/*
 * Wraps the MatCountPop_item button from MainPanelPack as an ET entity. The factories add it under
 * a domain entity with the FairyGUI object, and the awake system forwards that object to Awake.
 * Awake registers the pair with GObjectHelper and binds the controller, two graphs and the title
 * by index. Dispose unregisters the object and sets those plain references to null.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

namespace ET
{
    /// <summary>
    /// Passes the awake argument from AddChild to the instance Awake.
    /// </summary>
    public class FUI_MatCountPop_itemAwakeSystem : AwakeSystem<FUI_MatCountPop_item, FairyGUI.GObject>
    {
        public override void Awake(FUI_MatCountPop_item self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_MatCountPop_item: FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MatCountPop_item";
        /// <summary>
        /// Root object, cast to GButton in Awake, so the packaged item must be a button.
        /// </summary>
        public FairyGUI.GButton self;
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_n0;
        public FairyGUI.GGraph m_n1;
        public FairyGUI.GTextField m_title;
        public const string URL = "ui://hk794iywrgi2bq";

		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_MatCountPop_item CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MatCountPop_item, GObject>(CreateGObject());
        }

        public static ETTask<FUI_MatCountPop_item> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MatCountPop_item> tcs = ETTask<FUI_MatCountPop_item>.Create(true);
            CreateGObjectAsync((go) =>
            {
                  tcs.SetResult(domain.AddChild<FUI_MatCountPop_item, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_MatCountPop_item Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_MatCountPop_item, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Fetches the registered wrapper for go, or creates one, and marks it isFromFGUIPool
        /// either way.
        /// </summary>
        public static FUI_MatCountPop_item GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_MatCountPop_item fui = GObjectHelper.Get<FUI_MatCountPop_item>(go);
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

            // The cast throws for any non-button object. Registration allows GetFormPool to find
            // this wrapper.
            this.self = (FairyGUI.GButton)go;
            GObjectHelper.Add(this.self, this);


            var comp = go.asCom;
            if (comp != null)
            {
                // Positional binding: graphs at 0 and 1 and the title at 2, so the item needs at
                // least three children.
                this.m_button = comp.GetControllerAt(0);
                this.m_n0 = (FairyGUI.GGraph)(comp.GetChildAt(0));
                this.m_n1 = (FairyGUI.GGraph)(comp.GetChildAt(1));
                this.m_title = (FairyGUI.GTextField)(comp.GetChildAt(2));
            }

        }


        /// <summary>
        /// The IsDisposed guard makes repeat calls no-ops. After base.Dispose the object is
        /// unregistered and fields are set to null.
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
            this.m_title = null;
        }
    }
}
