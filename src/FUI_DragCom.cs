/*
 * Wraps the DragCom component as an ET entity with a graph, images, text fields and four drop
 * pads, each pad a separate FUI_DropPad entity under domain. All creation paths end in
 * domain.AddChild, whose awake system calls Awake with the object. Awake binds twelve children by
 * index and passes the entity to self.Add. Dispose calls self.Remove, disposes the four pad
 * entities and clears every reference.
 */
using FairyGUI;

namespace ET
{
    public class FUI_DragComAwakeSystem : AwakeSystem<FUI_DragCom,FairyGUI.GObject>
    {
        public override void Awake(FUI_DragCom self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_DragCom : FUI
    {
        /// <summary>
        /// Both creation helpers resolve the resource by this package and resource name pair.
        /// </summary>
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "DragCom";
        public FairyGUI.GComponent self;
        public FairyGUI.GGraph m_n252;
        public FUI_DropPad m_CancelPad;
        public FairyGUI.GImage m_LeftBg;
        public FUI_DropPad m_LeftPad;
        public FairyGUI.GImage m_RightBg;
        public FUI_DropPad m_RightPad;
        public FairyGUI.GTextField m_n240;
        public FairyGUI.GTextField m_n241;
        public FairyGUI.GTextField m_n242;
        public FairyGUI.GImage m_ThrowBg;
        public FUI_DropPad m_ThrowPad;
        public FairyGUI.GTextField m_n249;

        public const string URL = "ui://hk794iywtgedhjgv";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_DragCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_DragCom,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_DragCom> CreateInstanceAsync(Entity domain)
        {
            // SetResult runs in the FairyGUI callback, so the awaited entity is already awoken
            // with the created object.
            ETTask<FUI_DragCom> tcs = ETTask<FUI_DragCom>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_DragCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_DragCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_DragCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Falls back to Create only when go.Get yields no entity of this type; isFromFGUIPool is
        /// set on reused and new entities alike.
        /// </summary>
        public static FUI_DragCom GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_DragCom fui = go.Get<FUI_DragCom>();
            if (fui == null)
            {
                fui = Create(domain,go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            if(go == null)
            {
                return;
            }

            this.GObject = go;
            // An empty or whitespace Name is replaced by the Id as text.
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            // This is a hard cast, so an object that is not a component throws before any child is
            // bound.
            self =(FairyGUI.GComponent)go;

            self.Add(this);
            
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                // Indices 0 to 11 must follow the package order, with the pads at 1, 3, 5 and 10.
                // Moving a text field to index 10 would hand FUI_DropPad a non-component, and its
                // own GComponent cast would throw.
                this.m_n252 = ((FairyGUI.GGraph)(com.GetChildAt(0)));
                this.m_CancelPad = FUI_DropPad.Create(this.domain,com.GetChildAt(1));
                this.m_LeftBg = ((FairyGUI.GImage)(com.GetChildAt(2)));
                this.m_LeftPad = FUI_DropPad.Create(this.domain,com.GetChildAt(3));
                this.m_RightBg = ((FairyGUI.GImage)(com.GetChildAt(4)));
                this.m_RightPad = FUI_DropPad.Create(this.domain,com.GetChildAt(5));
                this.m_n240 = ((FairyGUI.GTextField)(com.GetChildAt(6)));
                this.m_n241 = ((FairyGUI.GTextField)(com.GetChildAt(7)));
                this.m_n242 = ((FairyGUI.GTextField)(com.GetChildAt(8)));
                this.m_ThrowBg = ((FairyGUI.GImage)(com.GetChildAt(9)));
                this.m_ThrowPad = FUI_DropPad.Create(this.domain,com.GetChildAt(10));
                this.m_n249 = ((FairyGUI.GTextField)(com.GetChildAt(11)));
            }

        }

        public override void Dispose()
        {
            if(this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            self.Remove();
            self = null;
            this.m_n252 = null;
            // FUI_DropPad.Create added each pad under domain, not under this entity, so each one
            // is disposed here explicitly.
            this.m_CancelPad.Dispose();
            this.m_CancelPad = null;
            this.m_LeftBg = null;
            this.m_LeftPad.Dispose();
            this.m_LeftPad = null;
            this.m_RightBg = null;
            this.m_RightPad.Dispose();
            this.m_RightPad = null;
            this.m_n240 = null;
            this.m_n241 = null;
            this.m_n242 = null;
            this.m_ThrowBg = null;
            this.m_ThrowPad.Dispose();
            this.m_ThrowPad = null;
            this.m_n249 = null;
        }
    }
}
