/*
 * Binds the MainPanelPack component with a result controller, a graph, images, text fields and two
 * nested button wrappers to an entity. Construction always goes through AddChild, so the
 * AwakeSystem calls Awake. Awake registers the wrapper with GObjectHelper and builds FUI_SingleBtn
 * and FUI_ADPrizeBtn children for slots 3 and 4. Dispose first runs the base disposal, then
 * unregisters, then disposes the two nested wrappers and clears the rest.
 */
namespace ET
{
	public class FUI_GameOverComAwakeSystem : AwakeSystem<FUI_GameOverCom, FairyGUI.GObject> 
	{
		public override void Awake(FUI_GameOverCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_GameOverCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "GameOverCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller m_ResultCtrl;
		public FairyGUI.GGraph m_n235;
		public FairyGUI.GImage m_n247;
		public FairyGUI.GTextField m_InfoText;
		public FUI_SingleBtn m_QuitBtn;
		public FUI_ADPrizeBtn m_ADBtn;
		public FairyGUI.GImage m_n244;
		public FairyGUI.GImage m_n245;
		public FairyGUI.GTextField m_n240;
		public FairyGUI.GTextField m_n241;
		public const string URL = "ui://hk794iywib75hjh1";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_GameOverCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_GameOverCom, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_GameOverCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_GameOverCom> tcs = ETTask<FUI_GameOverCom>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_GameOverCom, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_GameOverCom Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_GameOverCom, FairyGUI.GObject>(go);
		}

		public static FUI_GameOverCom GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			// If Get finds no wrapper, Create adds a new child and its Awake registers it, so a
			// second call with the same object finds that one.
			var ui = GObjectHelper.Get<FUI_GameOverCom>(go);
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
				// A null object leaves every field unset and the entity unregistered.
				return;
			}
			this.GObject = go;
			if (string.IsNullOrWhiteSpace(this.Name))
				this.Name = this.Id.ToString();
			// The cast throws InvalidCastException if the object is not a GComponent.
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				// The first controller of the component is taken whatever its name.
				m_ResultCtrl = com.GetControllerAt(0);
				m_n235 = (FairyGUI.GGraph)com.GetChildAt(0);
				m_n247 = (FairyGUI.GImage)com.GetChildAt(1);
				m_InfoText = (FairyGUI.GTextField)com.GetChildAt(2);
				m_QuitBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(3));
				m_ADBtn = FUI_ADPrizeBtn.Create(domain, com.GetChildAt(4));
				m_n244 = (FairyGUI.GImage)com.GetChildAt(5);
				m_n245 = (FairyGUI.GImage)com.GetChildAt(6);
				m_n240 = (FairyGUI.GTextField)com.GetChildAt(7);
				m_n241 = (FairyGUI.GTextField)com.GetChildAt(8);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			// The guard above makes repeated Dispose calls no-ops, so the nested wrappers are
			// disposed at most once through this path.
			base.Dispose();
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_ResultCtrl = null;
			m_n235 = null;
			m_n247 = null;
			m_InfoText = null;
			m_QuitBtn.Dispose();
			m_QuitBtn = null;
			m_ADBtn.Dispose();
			m_ADBtn = null;
			m_n244 = null;
			m_n245 = null;
			m_n240 = null;
			m_n241 = null;
		}
	}
}
