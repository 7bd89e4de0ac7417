/*
 * Binds the ComboItem button from MainPanelPack to an ET entity and exposes one controller and
 * thirteen image and text children by index. Creating it synchronously, through a callback or via
 * GetFormPool leads to domain.AddChild, whose awake system passes the object to Awake. Awake
 * stores typed references and passes the entity to self.Add. Dispose calls self.Remove and clears
 * every reference; there are no nested entities to dispose.
 */
using FairyGUI;

namespace ET
{
    public class FUI_ComboItemAwakeSystem : AwakeSystem<FUI_ComboItem,FairyGUI.GObject>
    {
        public override void Awake(FUI_ComboItem self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
    public sealed class FUI_ComboItem : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "ComboItem";
        /// <summary>
        /// This is typed as GButton, so the hard cast in Awake throws for any object that is not a
        /// button.
        /// </summary>
        public FairyGUI.GButton self;
        public FairyGUI.Controller m_button;
        public FairyGUI.GImage m_n241;
        public FairyGUI.GImage m_n250;
        public FairyGUI.GTextField m_ComboNum;
        public FairyGUI.GImage m_LeftBg;
        public FairyGUI.GTextField m_LeftEquip;
        public FairyGUI.GImage m_RightBg;
        public FairyGUI.GTextField m_RightEquip;
        public FairyGUI.GImage m_n245;
        public FairyGUI.GTextField m_LeftSkill;
        public FairyGUI.GImage m_n247;
        public FairyGUI.GTextField m_RightSkill;
        public FairyGUI.GTextField m_LeftDesc;
        public FairyGUI.GTextField m_RightDesc;

        public const string URL = "ui://hk794iywyinahjgs";

        private static FairyGUI.GObject CreateGObject()
        {
            return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
        {
            FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        
        public static FUI_ComboItem CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_ComboItem,FairyGUI.GObject>(CreateGObject());
        }

        public static ETTask<FUI_ComboItem> CreateInstanceAsync(Entity domain)
        {
            // The task is resolved inside the FairyGUI callback, so awaiting code resumes only
            // after the entity has been added under domain and awoken.
            ETTask<FUI_ComboItem> tcs = ETTask<FUI_ComboItem>.Create(true);
            CreateGObjectAsync((GObject go) =>
            {
                tcs.SetResult(domain.AddChild<FUI_ComboItem, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_ComboItem Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_ComboItem, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Returns the entity that go.Get finds for this type and creates and awakes one only when
        /// none is found. isFromFGUIPool is set on it either way.
        /// </summary>
        public static FUI_ComboItem GetFormPool(Entity domain,FairyGUI.GObject go)
        {
            FUI_ComboItem fui = go.Get<FUI_ComboItem>();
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
            // Whitespace-only names count as blank, so a name of " " is replaced by the Id, for
            // example "1001" for Id 1001.
            if(string.IsNullOrWhiteSpace(Name))
            {
                this.Name = this.Id.ToString();
            }
            self =(FairyGUI.GButton)go;

            self.Add(this);
            
            // A GButton is a GComponent, so asCom is non-null for any object that passed the cast
            // above.
            FairyGUI.GComponent com = go.asCom;
            if(com != null)
            {
                this.m_button = com.GetControllerAt(0);
                // Indices 0 to 12 must match the child order in the package. Adding a child at
                // index 3 would push the LeftBg image to 4 and make the GTextField cast there
                // throw.
                this.m_n241 = ((FairyGUI.GImage)(com.GetChildAt(0)));
                this.m_n250 = ((FairyGUI.GImage)(com.GetChildAt(1)));
                this.m_ComboNum = ((FairyGUI.GTextField)(com.GetChildAt(2)));
                this.m_LeftBg = ((FairyGUI.GImage)(com.GetChildAt(3)));
                this.m_LeftEquip = ((FairyGUI.GTextField)(com.GetChildAt(4)));
                this.m_RightBg = ((FairyGUI.GImage)(com.GetChildAt(5)));
                this.m_RightEquip = ((FairyGUI.GTextField)(com.GetChildAt(6)));
                this.m_n245 = ((FairyGUI.GImage)(com.GetChildAt(7)));
                this.m_LeftSkill = ((FairyGUI.GTextField)(com.GetChildAt(8)));
                this.m_n247 = ((FairyGUI.GImage)(com.GetChildAt(9)));
                this.m_RightSkill = ((FairyGUI.GTextField)(com.GetChildAt(10)));
                this.m_LeftDesc = ((FairyGUI.GTextField)(com.GetChildAt(11)));
                this.m_RightDesc = ((FairyGUI.GTextField)(com.GetChildAt(12)));
            }

        }

        public override void Dispose()
        {
            if(this.IsDisposed)
            {
                return;
            }

            // Only references are dropped after base disposal, because every field is a plain
            // FairyGUI object and none is an entity needing its own Dispose.
            base.Dispose();

            self.Remove();
            self = null;
            this.m_button = null;
            this.m_n241 = null;
            this.m_n250 = null;
            this.m_ComboNum = null;
            this.m_LeftBg = null;
            this.m_LeftEquip = null;
            this.m_RightBg = null;
            this.m_RightEquip = null;
            this.m_n245 = null;
            this.m_LeftSkill = null;
            this.m_n247 = null;
            this.m_RightSkill = null;
            this.m_LeftDesc = null;
            this.m_RightDesc = null;
        }
    }
}
