/*
 * Binds the MainPanelGMCom component from the MainPanelPack package to an ET entity wrapper that
 * has one typed field for each controller and child it uses. The static factories either create
 * the FairyGUI object or take an existing one, then add the wrapper under a given entity with
 * AddChild, passing the object as the awake argument. Awake stores the object, registers the pair
 * with GObjectHelper, and fills the fields by child index, wrapping button and popup children in
 * their own FUI_SingleBtn or FUI_MatCountPop entities. Dispose unregisters the object, disposes
 * each of those child wrappers and clears every field.
 */
using ET;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
namespace ET
{
    /// <summary>
    /// The fields below appear in the same order that Awake reads children by index. That order is
    /// not the numeric order in their names.
    /// </summary>
    public sealed class FUI_MainPanelGMCom : FUI
    {
        /// <summary>
        /// Package and resource names passed to UIPackage.CreateObject and CreateObjectAsync. Both
        /// must match the exported package, or creation cannot find the component.
        /// </summary>
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MainPanelGMCom";
        /// <summary>
        /// Root object, cast to GComponent in Awake. It is the GObjectHelper key for this wrapper
        /// until Dispose removes it.
        /// </summary>
        public FairyGUI.GComponent self;
        /// <summary>
        /// Controller at index 0 of the component. Like the other plain FairyGUI references,
        /// Dispose only sets it to null.
        /// </summary>
        public FairyGUI.Controller m_翻页;
        public FairyGUI.GGraph m_n243;
        /// <summary>
        /// Wrapper entity for child 1. Every FUI_SingleBtn and FUI_MatCountPop field is created as
        /// its own entity in Awake and disposed one by one in Dispose.
        /// </summary>
        public FUI_SingleBtn m_AddEquipCombo;
        public FUI_SingleBtn m_NextLevelBtn;
        /// <summary>
        /// Text input at child 3. It is used directly as a FairyGUI object, with no wrapper entity.
        /// </summary>
        public FairyGUI.GTextInput m_LevelNum;
        public FUI_SingleBtn m_GetInLevelBtn;
        public FUI_SingleBtn m_KillLeftBtn;
        public FUI_SingleBtn m_ADTestBtn;
        public FUI_SingleBtn m_AddAllMatBtn;
        /// <summary>
        /// First of two FUI_MatCountPop wrappers. This one is bound to child 8, and m_MatCountPop
        /// is bound to child 21.
        /// </summary>
        public FUI_MatCountPop m_CountPop;
        public FUI_SingleBtn m_FullHP;
        public FUI_SingleBtn m_Page1Btn;
        public FUI_SingleBtn m_Page2Btn;
        public FUI_SingleBtn m_Page3Btn;
        public FUI_SingleBtn m_Page4Btn;
        public FUI_SingleBtn m_AddGG;
        public FUI_SingleBtn m_AddWX;
        public FUI_SingleBtn m_Dead;
        public FUI_SingleBtn m_LevelUp;
        public FairyGUI.GList m_MatList;
        public FairyGUI.GList m_EquipList;
        public FairyGUI.GList m_SkillList;
        public FUI_MatCountPop m_MatCountPop;
        public FUI_SingleBtn m_AddMatBtn;
        public FUI_SingleBtn m_Skill1Btn;
        public FUI_SingleBtn m_Skill2Btn;
        public FUI_SingleBtn m_Skill3Btn;
        public FUI_SingleBtn m_Skill4Btn;
        public FUI_SingleBtn m_Skill5Btn;
        public FUI_SingleBtn m_Skill6Btn;
        public FUI_SingleBtn m_Skill7Btn;
        public FUI_SingleBtn m_Skill8Btn;
        public FUI_SingleBtn m_Skill9Btn;
        public FUI_SingleBtn m_Skill10Btn;
        public FUI_SingleBtn m_Skill11Btn;
        public FUI_SingleBtn m_Skill12Btn;
        public FUI_SingleBtn m_Skill13Btn;
        public FUI_SingleBtn m_Skill14Btn;
        public FUI_SingleBtn m_Skill15Btn;
        public FUI_SingleBtn m_Skill16Btn;
        public FUI_SingleBtn m_Skill17Btn;
        /// <summary>
        /// Declared between m_Skill17Btn and m_Skill18Btn because it is bound to child 40. That
        /// index comes right after m_Skill17Btn at 39.
        /// </summary>
        public FUI_SingleBtn m_Skill25Btn;
        public FUI_SingleBtn m_Skill18Btn;
        public FUI_SingleBtn m_Skill19Btn;
        public FUI_SingleBtn m_Skill20Btn;
        public FUI_SingleBtn m_Skill21Btn;
        public FUI_SingleBtn m_Skill22Btn;
        public FUI_SingleBtn m_Skill23Btn;
        public FUI_SingleBtn m_Skill24Btn;
        public FUI_SingleBtn m_Skill26Btn;
        public FUI_SingleBtn m_Skill27Btn;
        public FUI_SingleBtn m_Skill28Btn;
        public FUI_SingleBtn m_Skill29Btn;
        public FUI_SingleBtn m_Skill30Btn;
        public FUI_SingleBtn m_Skill31Btn;
        public FUI_SingleBtn m_Skill32Btn;
        public FUI_SingleBtn m_Skill33Btn;
        public FUI_SingleBtn m_Skill34Btn;
        public FUI_SingleBtn m_Skill35Btn;
        public FairyGUI.GGroup m_n313;
        /// <summary>
        /// Package item URL for this component. Nothing in this class parses or uses it.
        /// </summary>
        public const string URL = "ui://hk794iywndfnal";

        /// <summary>
        /// Creates a new object synchronously from the package. Only CreateInstance calls it.
        /// </summary>
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        /// <summary>
        /// Asynchronous counterpart. FairyGUI hands the created object to the callback once
        /// creation finishes.
        /// </summary>
        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        /// <summary>
        /// Creates a fresh FairyGUI object and adds a new wrapper as a child of domain, with the
        /// object as the awake argument.
        /// </summary>
        public static FUI_MainPanelGMCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MainPanelGMCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The returned task completes only when the creation callback fires. AddChild runs inside
        /// that callback, so the wrapper does not exist until the awaited result arrives.
        /// </summary>
        public static ETTask<FUI_MainPanelGMCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MainPanelGMCom> tcs = ETTask<FUI_MainPanelGMCom>.Create(true);
            CreateGObjectAsync((go) =>
            {
                  tcs.SetResult(domain.AddChild<FUI_MainPanelGMCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        /// <summary>
        /// Wraps an object that already exists instead of creating one. Awake binds child wrappers
        /// through this method, and the new wrapper becomes a child of domain.
        /// </summary>
        public static FUI_MainPanelGMCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_MainPanelGMCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Looks up the wrapper that Awake registered for go and creates one only if none is found.
        /// Either way the wrapper is flagged isFromFGUIPool, so one first made through Create also
        /// carries the flag after it is fetched here.
        /// </summary>
        public static FUI_MainPanelGMCom GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_MainPanelGMCom fui = GObjectHelper.Get<FUI_MainPanelGMCom>(go);
            if (fui == null)
            {
                fui = Create(domain, go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        /// <summary>
        /// A null go returns at once and leaves every field unset.
        /// </summary>
        public void Awake(FairyGUI.GObject go)
        {
            if (go == null)
            {
                return;
            }

            GObject = go;

            // A blank or whitespace name falls back to the entity Id, so Id 1024 gives the Name
            // "1024". A non-blank name is kept.
            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = this.Id.ToString();
            }

            // The explicit cast throws InvalidCastException if go is not a GComponent. Registering
            // the pair here is what lets GetFormPool and GObjectHelper.Get find this wrapper from
            // the same object later.
            this.self = (FairyGUI.GComponent)go;
            GObjectHelper.Add(this.self, this);


            var comp = go.asCom;
            if (comp != null)
            {
                // Binding is purely positional. Each GetChildAt index must match the child order
                // in the exported component, or a cast throws or a field points at the wrong
                // child.
                this.m_翻页 = comp.GetControllerAt(0);
                this.m_n243 = (FairyGUI.GGraph)(comp.GetChildAt(0));
                // Each button wrapper is created through FUI_SingleBtn.Create with this.domain. It
                // is therefore added under that entity, not under this wrapper, which is why
                // Dispose handles each one itself.
                this.m_AddEquipCombo = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(1));
                this.m_NextLevelBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(2));
                this.m_LevelNum = (FairyGUI.GTextInput)(comp.GetChildAt(3));
                this.m_GetInLevelBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(4));
                this.m_KillLeftBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(5));
                this.m_ADTestBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(6));
                this.m_AddAllMatBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(7));
                // A popup child gets an FUI_MatCountPop wrapper in the same way as the buttons.
                this.m_CountPop = FUI_MatCountPop.Create(this.domain, comp.GetChildAt(8));
                this.m_FullHP = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(9));
                this.m_Page1Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(10));
                this.m_Page2Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(11));
                this.m_Page3Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(12));
                this.m_Page4Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(13));
                this.m_AddGG = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(14));
                this.m_AddWX = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(15));
                this.m_Dead = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(16));
                this.m_LevelUp = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(17));
                // The three lists at 18, 19 and 20 are kept as plain GList references.
                this.m_MatList = (FairyGUI.GList)(comp.GetChildAt(18));
                this.m_EquipList = (FairyGUI.GList)(comp.GetChildAt(19));
                this.m_SkillList = (FairyGUI.GList)(comp.GetChildAt(20));
                this.m_MatCountPop = FUI_MatCountPop.Create(this.domain, comp.GetChildAt(21));
                this.m_AddMatBtn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(22));
                this.m_Skill1Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(23));
                this.m_Skill2Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(24));
                this.m_Skill3Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(25));
                this.m_Skill4Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(26));
                this.m_Skill5Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(27));
                this.m_Skill6Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(28));
                this.m_Skill7Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(29));
                this.m_Skill8Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(30));
                this.m_Skill9Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(31));
                this.m_Skill10Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(32));
                this.m_Skill11Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(33));
                this.m_Skill12Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(34));
                this.m_Skill13Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(35));
                this.m_Skill14Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(36));
                this.m_Skill15Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(37));
                this.m_Skill16Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(38));
                this.m_Skill17Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(39));
                // Index 40 belongs to m_Skill25Btn. As a result, indices 41 to 47 map to Skill18
                // to Skill24, and 48 to 57 map to Skill26 to Skill35.
                this.m_Skill25Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(40));
                this.m_Skill18Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(41));
                this.m_Skill19Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(42));
                this.m_Skill20Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(43));
                this.m_Skill21Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(44));
                this.m_Skill22Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(45));
                this.m_Skill23Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(46));
                this.m_Skill24Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(47));
                this.m_Skill26Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(48));
                this.m_Skill27Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(49));
                this.m_Skill28Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(50));
                this.m_Skill29Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(51));
                this.m_Skill30Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(52));
                this.m_Skill31Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(53));
                this.m_Skill32Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(54));
                this.m_Skill33Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(55));
                this.m_Skill34Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(56));
                this.m_Skill35Btn = FUI_SingleBtn.Create(this.domain, comp.GetChildAt(57));
                // Child 58 is the last index read, so the component needs at least 59 children for
                // every lookup to succeed.
                this.m_n313 = (FairyGUI.GGroup)(comp.GetChildAt(58));
            }

        }


        /// <summary>
        /// A second call returns at the IsDisposed check, so disposal runs once. base.Dispose runs
        /// before the object is unregistered and the fields are cleared.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            // Removing the registration means a later GetFormPool call on the same object will not
            // return this disposed wrapper.
            GObjectHelper.Remove(this.self);
            this.self = null;


            // Plain FairyGUI references, such as the controller, graphs, input, lists and group,
            // are only set to null. The wrapper entities made in Awake are disposed before being
            // set to null.
            this.m_翻页 = null;
            this.m_n243 = null;
            // Each child wrapper is disposed explicitly because Awake added it under this.domain,
            // not under this entity.
            this.m_AddEquipCombo.Dispose();
            this.m_AddEquipCombo = null;
            this.m_NextLevelBtn.Dispose();
            this.m_NextLevelBtn = null;
            this.m_LevelNum = null;
            this.m_GetInLevelBtn.Dispose();
            this.m_GetInLevelBtn = null;
            this.m_KillLeftBtn.Dispose();
            this.m_KillLeftBtn = null;
            this.m_ADTestBtn.Dispose();
            this.m_ADTestBtn = null;
            this.m_AddAllMatBtn.Dispose();
            this.m_AddAllMatBtn = null;
            // The popup wrapper is disposed like the buttons, and so is m_MatCountPop further
            // down.
            this.m_CountPop.Dispose();
            this.m_CountPop = null;
            this.m_FullHP.Dispose();
            this.m_FullHP = null;
            this.m_Page1Btn.Dispose();
            this.m_Page1Btn = null;
            this.m_Page2Btn.Dispose();
            this.m_Page2Btn = null;
            this.m_Page3Btn.Dispose();
            this.m_Page3Btn = null;
            this.m_Page4Btn.Dispose();
            this.m_Page4Btn = null;
            this.m_AddGG.Dispose();
            this.m_AddGG = null;
            this.m_AddWX.Dispose();
            this.m_AddWX = null;
            this.m_Dead.Dispose();
            this.m_Dead = null;
            this.m_LevelUp.Dispose();
            this.m_LevelUp = null;
            // The lists at children 18 to 20 had no wrappers, so they are only set to null.
            this.m_MatList = null;
            this.m_EquipList = null;
            this.m_SkillList = null;
            this.m_MatCountPop.Dispose();
            this.m_MatCountPop = null;
            this.m_AddMatBtn.Dispose();
            this.m_AddMatBtn = null;
            this.m_Skill1Btn.Dispose();
            this.m_Skill1Btn = null;
            this.m_Skill2Btn.Dispose();
            this.m_Skill2Btn = null;
            this.m_Skill3Btn.Dispose();
            this.m_Skill3Btn = null;
            this.m_Skill4Btn.Dispose();
            this.m_Skill4Btn = null;
            this.m_Skill5Btn.Dispose();
            this.m_Skill5Btn = null;
            this.m_Skill6Btn.Dispose();
            this.m_Skill6Btn = null;
            this.m_Skill7Btn.Dispose();
            this.m_Skill7Btn = null;
            this.m_Skill8Btn.Dispose();
            this.m_Skill8Btn = null;
            this.m_Skill9Btn.Dispose();
            this.m_Skill9Btn = null;
            this.m_Skill10Btn.Dispose();
            this.m_Skill10Btn = null;
            this.m_Skill11Btn.Dispose();
            this.m_Skill11Btn = null;
            this.m_Skill12Btn.Dispose();
            this.m_Skill12Btn = null;
            this.m_Skill13Btn.Dispose();
            this.m_Skill13Btn = null;
            this.m_Skill14Btn.Dispose();
            this.m_Skill14Btn = null;
            this.m_Skill15Btn.Dispose();
            this.m_Skill15Btn = null;
            this.m_Skill16Btn.Dispose();
            this.m_Skill16Btn = null;
            this.m_Skill17Btn.Dispose();
            this.m_Skill17Btn = null;
            // Clearing follows field order, so m_Skill25Btn is handled between Skill17 and Skill18
            // here too.
            this.m_Skill25Btn.Dispose();
            this.m_Skill25Btn = null;
            this.m_Skill18Btn.Dispose();
            this.m_Skill18Btn = null;
            this.m_Skill19Btn.Dispose();
            this.m_Skill19Btn = null;
            this.m_Skill20Btn.Dispose();
            this.m_Skill20Btn = null;
            this.m_Skill21Btn.Dispose();
            this.m_Skill21Btn = null;
            this.m_Skill22Btn.Dispose();
            this.m_Skill22Btn = null;
            this.m_Skill23Btn.Dispose();
            this.m_Skill23Btn = null;
            this.m_Skill24Btn.Dispose();
            this.m_Skill24Btn = null;
            this.m_Skill26Btn.Dispose();
            this.m_Skill26Btn = null;
            this.m_Skill27Btn.Dispose();
            this.m_Skill27Btn = null;
            this.m_Skill28Btn.Dispose();
            this.m_Skill28Btn = null;
            this.m_Skill29Btn.Dispose();
            this.m_Skill29Btn = null;
            this.m_Skill30Btn.Dispose();
            this.m_Skill30Btn = null;
            this.m_Skill31Btn.Dispose();
            this.m_Skill31Btn = null;
            this.m_Skill32Btn.Dispose();
            this.m_Skill32Btn = null;
            this.m_Skill33Btn.Dispose();
            this.m_Skill33Btn = null;
            this.m_Skill34Btn.Dispose();
            this.m_Skill34Btn = null;
            this.m_Skill35Btn.Dispose();
            this.m_Skill35Btn = null;
            this.m_n313 = null;
        }
    }
}
