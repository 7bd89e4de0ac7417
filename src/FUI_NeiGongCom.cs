/*
 * Wraps the NeiGongCom panel in an ET entity with typed fields: a background graph, a list, a
 * nested button wrapper and three text fields. domain.AddChild raises Awake through the
 * AwakeSystem. For a non-null object, Awake caches the children by index and registers the wrapper
 * in GObjectHelper. Dispose removes that registration, disposes the nested button wrapper and
 * clears the fields.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_NeiGongComAwakeSystem : AwakeSystem<FUI_NeiGongCom, GObject>
    {
        public override void Awake(FUI_NeiGongCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_NeiGongCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "NeiGongCom";
        public GComponent self;
        public GGraph m_n235;
        public GList m_NeiGongList;
        public FUI_SingleBtn m_CancelBtn;
        public GTextField m_MatTip;
        public GTextField m_ForgetTip;
        public GTextField m_PassTip;
        public const string URL = "ui://hk794iywpaylhjgw";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_NeiGongCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_NeiGongCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task completes once FairyGUI's asynchronous creation calls back, and the wrapper
        /// exists only from that point.
        /// </summary>
        public static ETTask<FUI_NeiGongCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_NeiGongCom> tcs = ETTask<FUI_NeiGongCom>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_NeiGongCom, GObject>(go)); });
            return tcs;
        }
        public static FUI_NeiGongCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_NeiGongCom, GObject>(go);
        }

        /// <summary>
        /// Returns the wrapper already bound to go when there is one and otherwise creates it. It
        /// is marked as pooled either way.
        /// </summary>
        public static FUI_NeiGongCom GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_NeiGongCom>(go);
            if (ui == null)ui = Create(domain, go);
            ui.isFromFGUIPool = true;
            return ui;
        }
        
        public void Awake(FairyGUI.GObject go)
        {
            if(go == null)
            {
                return;
            }

            this.GObject = go;

            // A blank name falls back to the entity Id as text.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Indexes 0 to 5 must match the component's child order in the package, or the
                // casts fail.
                this.m_n235 = (GGraph)com.GetChildAt(0);
                this.m_NeiGongList = (GList)com.GetChildAt(1);
                // The button at index 2 gets its own FUI_SingleBtn wrapper, which this class
                // disposes itself in Dispose.
                this.m_CancelBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
                this.m_MatTip = (GTextField)com.GetChildAt(3);
                this.m_ForgetTip = (GTextField)com.GetChildAt(4);
                this.m_PassTip = (GTextField)com.GetChildAt(5);
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Unregistering keeps later GetFormPool calls on the same object from returning this
            // disposed wrapper.
            GObjectHelper.Remove(self);
            self = null;
            this.m_n235 = null;
            this.m_NeiGongList = null;
            this.m_CancelBtn.Dispose();
            this.m_CancelBtn = null;
            this.m_MatTip = null;
            this.m_ForgetTip = null;
            this.m_PassTip = null;
        }
    }
}
