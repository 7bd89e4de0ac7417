/*
 * Wraps the DropPad component as an ET entity that exposes one controller and one graph by index.
 * It is created on its own, or by FUI_DragCom and FUI_CastDragCom calling Create on one of their
 * children. The awake system then passes the object to Awake. Dispose calls self.Remove and clears
 * the two references; there are no nested entities.
 */
using FairyGUI;

namespace ET
{
    public class FUI_DropPadAwakeSystem : AwakeSystem<FUI_DropPad,FairyGUI.GObject>
    {
        public override void Awake(FUI_DropPad self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_DropPad : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "DropPad";
        public FairyGUI.GComponent self;
        public FairyGUI.Controller m_DragCtrl;
        public FairyGUI.GGraph m_LeftPad;

        public const string URL = "ui://hk794iywyinahjgu";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_DropPad CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_DropPad,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_DropPad> CreateInstanceAsync(Entity domain)
        {
            // The task is set from the FairyGUI callback, so the await ends after the entity is
            // added and awoken.
            ETTask<FUI_DropPad> tcs = ETTask<FUI_DropPad>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_DropPad, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_DropPad Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_DropPad, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// An existing entity from go.Get is reused, and a null lookup creates one; isFromFGUIPool
        /// is set in both cases.
        /// </summary>
        public static FUI_DropPad GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_DropPad fui = go.Get<FUI_DropPad>();
            if (fui == null)
            {
                fui = Create(domain,go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            // Null input leaves self and every field null.
            if(go == null)
            {
                return;
            }

            this.GObject = go;
            // Blank names fall back to the Id, so Id 7 gives "7".
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            // Parent wrappers pass their child objects here, so a child that is not a component
            // throws at this cast.
            self =(FairyGUI.GComponent)go;

            self.Add(this);
            
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                // Controller 0 and child 0 must be the drag controller and the graph in the
                // package layout.
                this.m_DragCtrl = com.GetControllerAt(0);
                this.m_LeftPad = ((FairyGUI.GGraph)(com.GetChildAt(0)));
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
            this.m_DragCtrl = null;
            this.m_LeftPad = null;
        }
    }
}
