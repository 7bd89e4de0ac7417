/*
 * Wraps the monster card button in an ET entity and exposes its seven controllers, twenty children
 * and one transition as typed fields. The AwakeSystem forwards the Awake event raised by
 * domain.AddChild to the card's Awake. Awake caches everything by index and registers the card in
 * GObjectHelper. Dispose reverses the registration, disposes the nested blood-bar wrapper and
 * drops the references.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    /// <summary>
    /// Lets the ET event system call the instance Awake with the GObject that was passed to
    /// AddChild.
    /// </summary>
    public class FUI_MonsterCardAwakeSystem : AwakeSystem<FUI_MonsterCard, GObject>
    {
        public override void Awake(FUI_MonsterCard self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_MonsterCard : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MonsterCard";
        public GButton self;
        public Controller m_button;
        public Controller m_CardTypeCtrl;
        public Controller m_BXSCtrl;
        public Controller m_MiShiCtrl;
        public Controller m_KBCtrl;
        public Controller m_KBPrizeCtrl;
        public Controller m_PanTuCtrl;
        public GImage m_n0;
        public GImage m_n29;
        public GImage m_n30;
        public GGraph m_MiShiBg;
        public GLoader m_icon;
        public GTextField m_title;
        public FUI_BloodPro m_Blood;
        public GTextField m_DeadTip;
        public GTextField m_MatDesc;
        public GTextField m_EquipDesc;
        public GTextField m_MonsterDesc;
        public GList m_DamageList;
        public GImage m_n17;
        public GTextField m_n18;
        public GImage m_n20;
        public GTextField m_n21;
        public GImage m_n22;
        public GTextField m_n23;
        public GImage m_n32;
        public GTextField m_n24;
        public Transition m_PrizeEffect;
        public const string URL = "ui://hk794iywefcphjgg";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_MonsterCard CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MonsterCard, GObject>(CreateGObject());
        }

        /// <summary>
        /// The returned task completes only when FairyGUI's callback delivers the created object,
        /// and the card is added to domain inside that callback, not before.
        /// </summary>
        public static ETTask<FUI_MonsterCard> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MonsterCard> tcs = ETTask<FUI_MonsterCard>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_MonsterCard, GObject>(go)); });
            return tcs;
        }
        public static FUI_MonsterCard Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_MonsterCard, GObject>(go);
        }

        /// <summary>
        /// Looks up a card already registered for go and creates one only if none exists. The pool
        /// flag is set in both cases.
        /// </summary>
        public static FUI_MonsterCard GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_MonsterCard>(go);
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

            // A blank or whitespace-only name is replaced by the entity Id as text, so an Id of 42
            // yields the name "42".
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            // Throws an InvalidCastException if go is not a GButton.
            this.self = (GButton)go;

            // The registration maps the FairyGUI object back to this wrapper. GetFormPool relies
            // on it and Dispose removes it.
            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Controllers, children and the transition are fetched by position, so each index
                // must match the order in the package layout. A different order assigns the wrong
                // object to a field or fails a cast.
                this.m_button = com.GetControllerAt(0);
                this.m_CardTypeCtrl = com.GetControllerAt(1);
                this.m_BXSCtrl = com.GetControllerAt(2);
                this.m_MiShiCtrl = com.GetControllerAt(3);
                this.m_KBCtrl = com.GetControllerAt(4);
                this.m_KBPrizeCtrl = com.GetControllerAt(5);
                this.m_PanTuCtrl = com.GetControllerAt(6);
                this.m_n0 = (GImage)com.GetChildAt(0);
                this.m_n29 = (GImage)com.GetChildAt(1);
                this.m_n30 = (GImage)com.GetChildAt(2);
                this.m_MiShiBg = (GGraph)com.GetChildAt(3);
                this.m_icon = (GLoader)com.GetChildAt(4);
                this.m_title = (GTextField)com.GetChildAt(5);
                // Child 6 is not cast like the others. It is wrapped by FUI_BloodPro's own Create
                // factory, called with domain.
                this.m_Blood = FUI_BloodPro.Create(domain, com.GetChildAt(6));
                this.m_DeadTip = (GTextField)com.GetChildAt(7);
                this.m_MatDesc = (GTextField)com.GetChildAt(8);
                this.m_EquipDesc = (GTextField)com.GetChildAt(9);
                this.m_MonsterDesc = (GTextField)com.GetChildAt(10);
                this.m_DamageList = (GList)com.GetChildAt(11);
                this.m_n17 = (GImage)com.GetChildAt(12);
                this.m_n18 = (GTextField)com.GetChildAt(13);
                this.m_n20 = (GImage)com.GetChildAt(14);
                this.m_n21 = (GTextField)com.GetChildAt(15);
                this.m_n22 = (GImage)com.GetChildAt(16);
                this.m_n23 = (GTextField)com.GetChildAt(17);
                this.m_n32 = (GImage)com.GetChildAt(18);
                this.m_n24 = (GTextField)com.GetChildAt(19);
                this.m_PrizeEffect = com.GetTransitionAt(0);
            }
        }
        
        public override void Dispose()
        {
            // The guard turns repeated Dispose calls into no-ops.
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Without this removal, GetFormPool on the same object would still find and return
            // this disposed card.
            GObjectHelper.Remove(self);
            self = null;
            this.m_button = null;
            this.m_CardTypeCtrl = null;
            this.m_BXSCtrl = null;
            this.m_MiShiCtrl = null;
            this.m_KBCtrl = null;
            this.m_KBPrizeCtrl = null;
            this.m_PanTuCtrl = null;
            this.m_n0 = null;
            this.m_n29 = null;
            this.m_n30 = null;
            this.m_MiShiBg = null;
            this.m_icon = null;
            this.m_title = null;
            // m_Blood is disposed explicitly because it is not owned as a child of this card. It
            // is null if Awake returned early.
            this.m_Blood?.Dispose();
            this.m_Blood = null;
            this.m_DeadTip = null;
            this.m_MatDesc = null;
            this.m_EquipDesc = null;
            this.m_MonsterDesc = null;
            this.m_DamageList = null;
            this.m_n17 = null;
            this.m_n18 = null;
            this.m_n20 = null;
            this.m_n21 = null;
            this.m_n22 = null;
            this.m_n23 = null;
            this.m_n32 = null;
            this.m_n24 = null;
            this.m_PrizeEffect = null;
        }
    }
}
