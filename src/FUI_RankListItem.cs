/*
 * Wraps a RankListItem, an image and a title field, in an ET entity with typed fields.
 * domain.AddChild raises Awake through the AwakeSystem. Awake caches both children by index and
 * registers the wrapper in GObjectHelper so the same object maps back to it. Dispose unregisters
 * it and clears the fields.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_RankListItemAwakeSystem : AwakeSystem<FUI_RankListItem, GObject>
    {
        public override void Awake(FUI_RankListItem self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_RankListItem : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "RankListItem";
        public GComponent self;
        public GImage m_n0;
        public GTextField m_title;
        public const string URL = "ui://hk794iywz58zab";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_RankListItem CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_RankListItem, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task resolves when FairyGUI's callback delivers the object, and AddChild runs inside
        /// that callback.
        /// </summary>
        public static ETTask<FUI_RankListItem> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_RankListItem> tcs = ETTask<FUI_RankListItem>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_RankListItem, GObject>(go)); });
            return tcs;
        }
        public static FUI_RankListItem Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_RankListItem, GObject>(go);
        }

        /// <summary>
        /// A second call with the same go returns the wrapper found by the lookup instead of
        /// creating another. The pool flag is set in both cases.
        /// </summary>
        public static FUI_RankListItem GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_RankListItem>(go);
            if (ui == null)ui = Create(domain, go);
            ui.isFromFGUIPool = true;
            return ui;
        }
        
        /// <summary>
        /// Returns at once for a null go, leaving the fields null.
        /// </summary>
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


            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Index 0 must be the image and index 1 the title in the component's child order.
                this.m_n0 = (GImage)com.GetChildAt(0);
                this.m_title = (GTextField)com.GetChildAt(1);
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // After removal, GetFormPool on the same object builds a new wrapper instead of
            // returning this disposed one.
            GObjectHelper.Remove(self);
            self = null;
            this.m_n0 = null;
            this.m_title = null;
        }
    }
}
