/*
 * Binds a MainPanelPack component that holds one controller, four FUI_GameDegreeBtn wrappers, an
 * image and four text fields. Awake creates each nested button as its own child entity through
 * FUI_GameDegreeBtn.Create. Dispose disposes those four before clearing references, while plain
 * FairyGUI children are only dropped.
 */
namespace ET
{
	public class FUI_GameNanDuAwakeSystem : AwakeSystem<FUI_GameNanDu, FairyGUI.GObject> 
	{
		public override void Awake(FUI_GameNanDu self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_GameNanDu : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "GameNanDu";
		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller m_NanDuCtrl;
		public FUI_GameDegreeBtn m_n234;
		public FUI_GameDegreeBtn m_n235;
		public FUI_GameDegreeBtn m_n236;
		public FUI_GameDegreeBtn m_n237;
		public FairyGUI.GImage m_n238;
		public FairyGUI.GTextField m_n239;
		public FairyGUI.GTextField m_n240;
		public FairyGUI.GTextField m_n241;
		public FairyGUI.GTextField m_n242;
		public const string URL = "ui://hk794iywipmlhjh2";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_GameNanDu CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_GameNanDu, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_GameNanDu> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_GameNanDu> tcs = ETTask<FUI_GameNanDu>.Create(true);
			// The domain argument is captured by the lambda and used only when the package calls
			// back with the created object.
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_GameNanDu, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_GameNanDu Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_GameNanDu, FairyGUI.GObject>(go);
		}

		public static FUI_GameNanDu GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			var ui = GObjectHelper.Get<FUI_GameNanDu>(go);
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
			this.self = (FairyGUI.GComponent)go;
			// Registering this.self lets GetFormPool map the same object back to this wrapper
			// until Dispose removes it.
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				m_NanDuCtrl = com.GetControllerAt(0);
				// Children 0 to 3 are nested degree buttons, child 4 is an image and children 5 to
				// 8 are text fields, so reordering them in the layout shifts every index here.
				m_n234 = FUI_GameDegreeBtn.Create(domain, com.GetChildAt(0));
				m_n235 = FUI_GameDegreeBtn.Create(domain, com.GetChildAt(1));
				m_n236 = FUI_GameDegreeBtn.Create(domain, com.GetChildAt(2));
				m_n237 = FUI_GameDegreeBtn.Create(domain, com.GetChildAt(3));
				m_n238 = (FairyGUI.GImage)com.GetChildAt(4);
				m_n239 = (FairyGUI.GTextField)com.GetChildAt(5);
				m_n240 = (FairyGUI.GTextField)com.GetChildAt(6);
				m_n241 = (FairyGUI.GTextField)com.GetChildAt(7);
				m_n242 = (FairyGUI.GTextField)com.GetChildAt(8);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			base.Dispose();
            // Removal uses self before it is nulled on the next line, so these two steps cannot
            // swap.
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_NanDuCtrl = null;
			// Each nested button is disposed explicitly, and its own IsDisposed guard makes a
			// second dispose of the same button return at once.
			m_n234.Dispose();
			m_n234 = null;
			m_n235.Dispose();
			m_n235 = null;
			m_n236.Dispose();
			m_n236 = null;
			m_n237.Dispose();
			m_n237 = null;
			m_n238 = null;
			m_n239 = null;
			m_n240 = null;
			m_n241 = null;
			m_n242 = null;
		}
	}
}
