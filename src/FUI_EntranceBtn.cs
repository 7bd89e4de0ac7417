/*
 * Wraps the EntranceBtn button from MainPanelPack as an ET entity that exposes its controller,
 * icon image and two text fields by index. It is built directly, through a FairyGUI callback, from
 * GetFormPool, or by FUI_EntranceDoorCom for its two door children. Every path reaches Awake
 * through domain.AddChild. Dispose calls self.Remove and clears the references.
 */
using FairyGUI;

namespace ET
{
    public class FUI_EntranceBtnAwakeSystem : AwakeSystem<FUI_EntranceBtn,FairyGUI.GObject>
    {
        public override void Awake(FUI_EntranceBtn self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_EntranceBtn : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "EntranceBtn";
        /// <summary>
        /// This is typed as GButton, so the hard cast in Awake rejects any object that is not a
        /// button with an InvalidCastException.
        /// </summary>
        public FairyGUI.GButton self;
        public FairyGUI.Controller m_button;
        public FairyGUI.GImage m_icon;
        public FairyGUI.GTextField m_title;
        public FairyGUI.GTextField m_WuGongText;

        public const string URL = "ui://hk794iywl1znhjgn";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_EntranceBtn CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_EntranceBtn,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_EntranceBtn> CreateInstanceAsync(Entity domain)
        {
            // The task is completed from the FairyGUI callback, so the awaited entity is already
            // awoken.
            ETTask<FUI_EntranceBtn> tcs = ETTask<FUI_EntranceBtn>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_EntranceBtn, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_EntranceBtn Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_EntranceBtn, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Creates an entity only when go.Get returns none for this type; reused or new, the entity
        /// gets isFromFGUIPool set.
        /// </summary>
        public static FUI_EntranceBtn GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_EntranceBtn fui = go.Get<FUI_EntranceBtn>();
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
            // Whitespace-only names are treated as blank, so Id 5 yields the name "5".
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            self =(FairyGUI.GButton)go;

            self.Add(this);
            
            // GButton derives from GComponent, so asCom is not null once the cast above has
            // succeeded.
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                this.m_button = com.GetControllerAt(0);
                // Indices 0 to 2 follow the package order of icon, title and then the extra text
                // field. Placing a text field first would make the GImage cast throw.
                this.m_icon = ((FairyGUI.GImage)(com.GetChildAt(0)));
                this.m_title = ((FairyGUI.GTextField)(com.GetChildAt(1)));
                this.m_WuGongText = ((FairyGUI.GTextField)(com.GetChildAt(2)));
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
            this.m_button = null;
            this.m_icon = null;
            this.m_title = null;
            this.m_WuGongText = null;
        }
    }
}
