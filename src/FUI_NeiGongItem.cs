/*
 * Wraps one NeiGongItem entry in an ET entity with typed fields: a graph, two text fields and two
 * nested button wrappers. Each factory that builds a wrapper ends in domain.AddChild, and the
 * AwakeSystem forwards the resulting Awake event to Awake. Awake caches the children and registers
 * the wrapper in GObjectHelper. Dispose unregisters it and disposes both button wrappers.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_NeiGongItemAwakeSystem : AwakeSystem<FUI_NeiGongItem, GObject>
    {
        public override void Awake(FUI_NeiGongItem self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_NeiGongItem : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "NeiGongItem";
        public GComponent self;
        public GGraph m_XinFaItem;
        public GTextField m_Desc;
        public GTextField m_NeiGongName;
        public FUI_SingleBtn m_LevelUp;
        public FUI_SingleBtn m_Forget;
        public const string URL = "ui://hk794iywpaylhjgx";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_NeiGongItem CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_NeiGongItem, GObject>(CreateGObject());
        }

        public static ETTask<FUI_NeiGongItem> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_NeiGongItem> tcs = ETTask<FUI_NeiGongItem>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_NeiGongItem, GObject>(go)); });
            return tcs;
        }
        public static FUI_NeiGongItem Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_NeiGongItem, GObject>(go);
        }

        /// <summary>
        /// Gives back the wrapper registered for go if there is one, and otherwise builds a new
        /// one. The pool flag is set on both paths.
        /// </summary>
        public static FUI_NeiGongItem GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_NeiGongItem>(go);
            if (ui == null)ui = Create(domain, go);
            ui.isFromFGUIPool = true;
            return ui;
        }
        
        /// <summary>
        /// Does nothing when go is null, which leaves every field null.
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


            // The cast throws unless go is a GComponent.
            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Child indexes 0 to 4 must follow the component's child order in the package.
                this.m_XinFaItem = (GGraph)com.GetChildAt(0);
                this.m_Desc = (GTextField)com.GetChildAt(1);
                this.m_NeiGongName = (GTextField)com.GetChildAt(2);
                // The children at indexes 3 and 4 are wrapped by FUI_SingleBtn.Create with domain
                // rather than cast. Both wrappers are disposed explicitly in Dispose.
                this.m_LevelUp = FUI_SingleBtn.Create(domain, com.GetChildAt(3));
                this.m_Forget = FUI_SingleBtn.Create(domain, com.GetChildAt(4));
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Removing the GObjectHelper entry means lookups on this object no longer find the
            // disposed wrapper.
            GObjectHelper.Remove(self);
            self = null;
            this.m_XinFaItem = null;
            this.m_Desc = null;
            this.m_NeiGongName = null;
            this.m_LevelUp.Dispose();
            this.m_LevelUp = null;
            this.m_Forget.Dispose();
            this.m_Forget = null;
        }
    }
}
