/*
 * Binds a MainPanelPack button to an entity, exposing a level text field, three more text fields,
 * three lists and two nested bar wrappers. Awake casts the object to GButton, registers it with
 * GObjectHelper and maps ten children by index. It creates FUI_BloodPro and FUI_ExpPro child
 * entities for slots 2 and 3, so they are tracked as entities in their own right. Dispose
 * unregisters, disposes those bars and clears every reference.
 */
namespace ET
{
	public class FUI_HeroCardAwakeSystem : AwakeSystem<FUI_HeroCard, FairyGUI.GObject> 
	{
		public override void Awake(FUI_HeroCard self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_HeroCard : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "HeroCard";
		
		public FairyGUI.GButton self;
		public FairyGUI.Controller m_button;
		public FairyGUI.GImage m_n0;
		public FairyGUI.GTextField m_LevelText;
		public FUI_BloodPro m_Blood;
		public FUI_ExpPro m_ExpProgress;
		public FairyGUI.GList m_LeftWeaponList;
		public FairyGUI.GList m_RightWeaponList;
		public FairyGUI.GTextField m_DamageText;
		public FairyGUI.GTextField m_GenGuText;
		public FairyGUI.GTextField m_WuXingText;
		public FairyGUI.GList m_DamageList;
		public const string URL = "ui://hk794iywefcphjeh";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_HeroCard CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_HeroCard, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_HeroCard> CreateInstanceAsync(Entity domain)
		{
			// The task is returned before the object exists, and its result is set only from the
			// package callback.
			ETTask<FUI_HeroCard> tcs = ETTask<FUI_HeroCard>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_HeroCard, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_HeroCard Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_HeroCard, FairyGUI.GObject>(go);
		}

		public static FUI_HeroCard GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			// Reuse applies to any object previously bound by Awake and not yet removed by
			// Dispose.
			var ui = GObjectHelper.Get<FUI_HeroCard>(go);
			if (ui == null)
			{
				ui = Create(domain, go);
			}
			ui.isFromFGUIPool = true;
			return ui;
		}

		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			this.GObject = go;
			if (string.IsNullOrWhiteSpace(this.Name))
				this.Name = this.Id.ToString();
			// The cast throws InvalidCastException unless the object is a GButton.
			this.self = (FairyGUI.GButton)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				m_button = com.GetControllerAt(0);
				m_n0 = (FairyGUI.GImage)com.GetChildAt(0);
				m_LevelText = (FairyGUI.GTextField)com.GetChildAt(1);
				m_Blood = FUI_BloodPro.Create(domain, com.GetChildAt(2));
				// FUI_ExpPro.Create adds the bar under domain, and its Awake casts child 3 to
				// GProgressBar, so that slot must hold a progress bar.
				m_ExpProgress = FUI_ExpPro.Create(domain, com.GetChildAt(3));
				// The lists are bound as raw GList objects, with no per-item wrappers created
				// here.
				m_LeftWeaponList = (FairyGUI.GList)com.GetChildAt(4);
				m_RightWeaponList = (FairyGUI.GList)com.GetChildAt(5);
				m_DamageText = (FairyGUI.GTextField)com.GetChildAt(6);
				m_GenGuText = (FairyGUI.GTextField)com.GetChildAt(7);
				m_WuXingText = (FairyGUI.GTextField)com.GetChildAt(8);
				m_DamageList = (FairyGUI.GList)com.GetChildAt(9);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			base.Dispose();
            // Unregistering uses self as its key, so it has to come before self is cleared.
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_button = null;
			m_n0 = null;
			m_LevelText = null;
			// Both nested bars are disposed; a bar is null after an early return in Awake.
			m_Blood?.Dispose();
			m_Blood = null;
			m_ExpProgress?.Dispose();
			m_ExpProgress = null;
			m_LeftWeaponList = null;
			m_RightWeaponList = null;
			m_DamageText = null;
			m_GenGuText = null;
			m_WuXingText = null;
			m_DamageList = null;
		}
	}
}
