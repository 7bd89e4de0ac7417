/*
 * Binds a MainPanelPack button to an entity, exposing its first controller, two images, an icon
 * loader and a title field. Creation routes through AddChild, so the AwakeSystem forwards the
 * object to Awake, which requires a GButton and reads children by fixed index. FUI_GameNanDu
 * builds four of these from its own children.
 */
namespace ET
{
	public class FUI_GameDegreeBtnAwakeSystem : AwakeSystem<FUI_GameDegreeBtn, FairyGUI.GObject> 
	{
		public override void Awake(FUI_GameDegreeBtn self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_GameDegreeBtn : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "GameDegreeBtn";
		
		public FairyGUI.GButton self;
		public FairyGUI.Controller m_button;
		public FairyGUI.GImage m_n1;
		public FairyGUI.GImage m_n2;
		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		public const string URL = "ui://hk794iywio2yhjhb";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_GameDegreeBtn CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_GameDegreeBtn, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_GameDegreeBtn> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_GameDegreeBtn> tcs = ETTask<FUI_GameDegreeBtn>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_GameDegreeBtn, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_GameDegreeBtn Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_GameDegreeBtn, FairyGUI.GObject>(go);
		}

		public static FUI_GameDegreeBtn GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			// The lookup is keyed on the object itself, so passing the same GObject twice returns
			// the same wrapper.
			var ui = GObjectHelper.Get<FUI_GameDegreeBtn>(go);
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
			this.self = (FairyGUI.GButton)go;
			GObjectHelper.Add(this.self, this);
			// asCom is non-null for a GButton because it derives from GComponent, so the binding
			// block runs whenever the cast above succeeded.
			var com = go.asCom;
			if(com != null)
			{
				// Controllers and children are indexed separately, so controller 0 and child 0 are
				// distinct items. The indices must match the order in the package layout or the
				// casts throw.
				m_button = com.GetControllerAt(0);
				m_n1 = (FairyGUI.GImage)com.GetChildAt(0);
				m_n2 = (FairyGUI.GImage)com.GetChildAt(1);
				m_icon = (FairyGUI.GLoader)com.GetChildAt(2);
				m_title = (FairyGUI.GTextField)com.GetChildAt(3);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			base.Dispose();
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_button = null;
			m_n1 = null;
			m_n2 = null;
			m_icon = null;
			m_title = null;
		}
	}
}
