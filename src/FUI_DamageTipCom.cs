/*
 * Wraps the DamageTipCom component as an ET entity that exposes one text field and one transition,
 * both taken by index from the FairyGUI object. Creation routes the object through domain.AddChild
 * into Awake, which binds the references and passes the entity to self.Add. Dispose calls
 * self.Remove and drops the two references.
 */
using FairyGUI;

namespace ET
{
    public class FUI_DamageTipComAwakeSystem : AwakeSystem<FUI_DamageTipCom,FairyGUI.GObject>
    {
        public override void Awake(FUI_DamageTipCom self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_DamageTipCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "DamageTipCom";
        public FairyGUI.GComponent self;
        public FairyGUI.GTextField m_DamageTip;
        public FairyGUI.Transition m_DamageTween;

        public const string URL = "ui://hk794iyw8ilahjgo";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_DamageTipCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_DamageTipCom,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_DamageTipCom> CreateInstanceAsync(Entity domain)
        {
            // The callback completes the task, so a caller awaiting it gets the entity once it has
            // been built and awoken.
            ETTask<FUI_DamageTipCom> tcs = ETTask<FUI_DamageTipCom>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_DamageTipCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_DamageTipCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_DamageTipCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// go.Get is tried first, and only a null result creates a new entity; both outcomes get
        /// isFromFGUIPool set.
        /// </summary>
        public static FUI_DamageTipCom GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_DamageTipCom fui = go.Get<FUI_DamageTipCom>();
            if (fui == null)
            {
                fui = Create(domain,go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            // Null input leaves the entity unbound.
            if(go == null)
            {
                return;
            }

            this.GObject = go;
            // Blank names become the Id as text, so Id 42 yields "42".
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            self =(FairyGUI.GComponent)go;

            self.Add(this);
            
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                // Child 0 and transition 0 must match the package layout; a different first child
                // makes the GTextField cast throw.
                this.m_DamageTip = ((FairyGUI.GTextField)(com.GetChildAt(0)));
                this.m_DamageTween = com.GetTransitionAt(0);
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
            this.m_DamageTip = null;
            this.m_DamageTween = null;
        }
    }
}
