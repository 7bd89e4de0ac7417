/*
 * Binds a MainPanelPack component holding an image, two text fields and a nested button wrapper to
 * an entity. AddChild with a GObject runs the AwakeSystem below, which forwards the object to
 * Awake. Awake registers the wrapper with GObjectHelper so GetFormPool can find it again, and
 * Dispose removes that entry and disposes the nested button.
 */
namespace ET
{
	public class FUI_FCMComAwakeSystem : AwakeSystem<FUI_FCMCom, FairyGUI.GObject> 
	{
		public override void Awake(FUI_FCMCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_FCMCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "FCMCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GImage m_n23;
		public FairyGUI.GTextField m_FCMInfoText;
		public FUI_SingleBtn m_YesBtn;
		public FairyGUI.GTextField m_FCMTitleText;
		public const string URL = "ui://hk794iywjd5e9q";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_FCMCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_FCMCom, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_FCMCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_FCMCom> tcs = ETTask<FUI_FCMCom>.Create(true);
			// The task completes only when the package invokes this callback, so awaiting code
			// resumes after the object exists and the child entity has been added.
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_FCMCom, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_FCMCom Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_FCMCom, FairyGUI.GObject>(go);
		}

		public static FUI_FCMCom GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			var ui = GObjectHelper.Get<FUI_FCMCom>(go);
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
			// A blank or whitespace name falls back to the entity Id as text, so an Id of 42
			// yields the name "42".
			if (string.IsNullOrWhiteSpace(this.Name))
				this.Name = this.Id.ToString();
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				m_n23 = (FairyGUI.GImage)com.GetChildAt(0);
				m_FCMInfoText = (FairyGUI.GTextField)com.GetChildAt(1);
				// Child 2 gets its own wrapper entity rather than a plain cast, so its lifetime is
				// tied to the Dispose call below.
				m_YesBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
				m_FCMTitleText = (FairyGUI.GTextField)com.GetChildAt(3);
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
			m_n23 = null;
			m_FCMInfoText = null;
			m_YesBtn.Dispose();
			m_YesBtn = null;
			m_FCMTitleText = null;
		}
	}
}
