/*
 * Binds a MainPanelPack component to an ET entity and exposes a graph, an image, a text field and
 * two drop pads, each pad wrapped as its own FUI_DropPad entity. The awake system forwards the
 * GObject given to AddChild into Awake. Both creation paths and GetFormPool reach it through
 * Create or AddChild. Dispose calls self.Remove, disposes both pad entities and clears the
 * references.
 */
using FairyGUI;

namespace ET
{
    public class FUI_CastDragComAwakeSystem : AwakeSystem<FUI_CastDragCom,FairyGUI.GObject>
    {
        public override void Awake(FUI_CastDragCom self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_CastDragCom : FUI
    {
        /// <summary>
        /// Both the sync and async creation helpers look up the resource by this package and
        /// resource name pair.
        /// </summary>
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "CastDragCom";
        public FairyGUI.GComponent self;
        public FairyGUI.GGraph m_n252;
        public FUI_DropPad m_CancelPad;
        public FairyGUI.GImage m_ThrowBg;
        public FUI_DropPad m_ThrowPad;
        public FairyGUI.GTextField m_n249;

        public const string URL = "ui://hk794iywkkabhjh8";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_CastDragCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_CastDragCom,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_CastDragCom> CreateInstanceAsync(Entity domain)
        {
            // The task is completed from the FairyGUI callback, so the await returns only once the
            // object exists and its entity has been awoken.
            ETTask<FUI_CastDragCom> tcs = ETTask<FUI_CastDragCom>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_CastDragCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_CastDragCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_CastDragCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// When go.Get finds no entity of this type, a new one is created and awoken;
        /// isFromFGUIPool is set on the returned entity in both cases.
        /// </summary>
        public static FUI_CastDragCom GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_CastDragCom fui = go.Get<FUI_CastDragCom>();
            if (fui == null)
            {
                fui = Create(domain,go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            // Without an object nothing is bound, and a later Dispose would hit the null pads.
            if(go == null)
            {
                return;
            }

            this.GObject = go;
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            // This is a hard cast, so an object that is not a component throws here, after GObject
            // and Name were already assigned.
            self =(FairyGUI.GComponent)go;

            self.Add(this);
            
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                // Indices follow the package layout: 0 graph, 1 cancel pad, 2 throw background, 3
                // throw pad, 4 text. Reordering the children in the package shifts them and breaks
                // these casts.
                this.m_n252 = ((FairyGUI.GGraph)(com.GetChildAt(0)));
                this.m_CancelPad = FUI_DropPad.Create(this.domain,com.GetChildAt(1));
                this.m_ThrowBg = ((FairyGUI.GImage)(com.GetChildAt(2)));
                this.m_ThrowPad = FUI_DropPad.Create(this.domain,com.GetChildAt(3));
                this.m_n249 = ((FairyGUI.GTextField)(com.GetChildAt(4)));
            }

        }

        public override void Dispose()
        {
            if(this.IsDisposed)
            {
                return;
            }

            // The pads sit under domain rather than under this entity, so after base disposal each
            // one is disposed by hand below.
            base.Dispose();

            self.Remove();
            self = null;
            this.m_n252 = null;
            this.m_CancelPad.Dispose();
            this.m_CancelPad = null;
            this.m_ThrowBg = null;
            this.m_ThrowPad.Dispose();
            this.m_ThrowPad = null;
            this.m_n249 = null;
        }
    }
}
