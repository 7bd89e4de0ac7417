/*
 * Wraps the EntranceDoorCom component as an ET entity with two controllers, a graph, an image and
 * four nested wrappers: two FUI_EntranceBtn doors, an FUI_GameNanDu and an FUI_SingleBtn. Every
 * creation path ends in domain.AddChild, whose awake system calls Awake. Awake binds by index and
 * creates the nested entities under domain. Dispose disposes those four before clearing its own
 * references.
 */
using FairyGUI;

namespace ET
{
    public class FUI_EntranceDoorComAwakeSystem : AwakeSystem<FUI_EntranceDoorCom,FairyGUI.GObject>
    {
        public override void Awake(FUI_EntranceDoorCom self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_EntranceDoorCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "EntranceDoorCom";
        public FairyGUI.GComponent self;
        public FairyGUI.Controller m_SelectDegreeCtrl;
        public FairyGUI.Controller m_RefreshCtrl;
        public FairyGUI.GGraph m_n237;
        public FairyGUI.GImage m_n228;
        public FUI_EntranceBtn m_Door1;
        public FUI_EntranceBtn m_Door2;
        public FUI_GameNanDu m_GameConfigCom;
        public FUI_SingleBtn m_RefreshBtn;

        public const string URL = "ui://hk794iywl1znhjgm";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_EntranceDoorCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_EntranceDoorCom,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_EntranceDoorCom> CreateInstanceAsync(Entity domain)
        {
            // The FairyGUI callback resolves the task, so awaiting code receives an entity whose
            // nested wrappers already exist.
            ETTask<FUI_EntranceDoorCom> tcs = ETTask<FUI_EntranceDoorCom>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_EntranceDoorCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_EntranceDoorCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_EntranceDoorCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Returns the entity that go.Get finds; only when it finds none is a new one created and
        /// awoken, and both get isFromFGUIPool set.
        /// </summary>
        public static FUI_EntranceDoorCom GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_EntranceDoorCom fui = go.Get<FUI_EntranceDoorCom>();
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
            // A blank Name defaults to the Id as text, so Id 300 gives "300".
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            self =(FairyGUI.GComponent)go;

            self.Add(this);
            
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                // Controllers are indexed separately from children, so controller 1 and child 1
                // are unrelated slots.
                this.m_SelectDegreeCtrl = com.GetControllerAt(0);
                this.m_RefreshCtrl = com.GetControllerAt(1);
                this.m_n237 = ((FairyGUI.GGraph)(com.GetChildAt(0)));
                this.m_n228 = ((FairyGUI.GImage)(com.GetChildAt(1)));
                // The doors sit at child indices 2 and 3 and go through FUI_EntranceBtn.Create,
                // whose Awake casts to GButton, so a child here that is not a button throws.
                this.m_Door1 = FUI_EntranceBtn.Create(this.domain,com.GetChildAt(2));
                this.m_Door2 = FUI_EntranceBtn.Create(this.domain,com.GetChildAt(3));
                this.m_GameConfigCom = FUI_GameNanDu.Create(this.domain,com.GetChildAt(4));
                this.m_RefreshBtn = FUI_SingleBtn.Create(this.domain,com.GetChildAt(5));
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
            this.m_SelectDegreeCtrl = null;
            this.m_RefreshCtrl = null;
            this.m_n237 = null;
            this.m_n228 = null;
            // The four nested wrappers were added under domain, not under this entity, so each
            // needs its own Dispose call here.
            this.m_Door1.Dispose();
            this.m_Door1 = null;
            this.m_Door2.Dispose();
            this.m_Door2 = null;
            this.m_GameConfigCom.Dispose();
            this.m_GameConfigCom = null;
            this.m_RefreshBtn.Dispose();
            this.m_RefreshBtn = null;
        }
    }
}
