/*
 * Same entity wrapper pattern for the BXSBtn button. The factories create the FairyGUI object or
 * look it up, and the AwakeSystem hands it to Awake. Awake registers the wrapper with
 * GObjectHelper and then binds controller 0 and four children by position. Dispose reverses the
 * registration and nulls the bindings.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BXSBtnAwakeSystem : AwakeSystem<FUI_BXSBtn, GObject>
	{
		public override void Awake(FUI_BXSBtn self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BXSBtn : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BXSBtn";
        
		public GButton self;
		public Controller m_button;
		public GImage m_n0;
		public GImage m_icon;
		public GTextField m_title;
		public GTextField m_WuGongText;
		public const string URL = "ui://hk794iywukfthjh9";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BXSBtn CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_BXSBtn, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BXSBtn> CreateInstanceAsync(Entity domain)
		{
			// The returned task stays pending until the asynchronous load calls back, so awaiting
			// code resumes only after the wrapper is attached to domain.
			ETTask<FUI_BXSBtn> tcs = ETTask<FUI_BXSBtn>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BXSBtn, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_BXSBtn Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BXSBtn, GObject>(go);
		}
		public static FUI_BXSBtn GetFormPool(Entity domain, GObject go)
		{
			FUI_BXSBtn fui = GObjectHelper.Get<FUI_BXSBtn>(go);
			if (fui == null)
			{
				fui = Create(domain, go);
			}

			fui.isFromFGUIPool = true;
			return fui;
		}
		
		public void Awake(GObject go)
		{
			// Without an object nothing is bound.
			if(go == null)
                return;
			
			GObject = go;

			// A blank Name falls back to the entity Id as text; for example, Id 1001 gives Name
			// "1001".
			if (string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString();
			}

			// This is a direct cast, so a GObject that is not a GButton throws
			// InvalidCastException here, after GObject and Name have already been set.
			self = (GButton)go;
			GObjectHelper.Add(self, this);

			var com = go.asCom;
			if (com != null)
			{
				m_button = com.GetControllerAt(0);
				m_n0 = (FairyGUI.GImage)(com.GetChildAt(0));
				m_icon = (FairyGUI.GImage)(com.GetChildAt(1));
				m_title = (FairyGUI.GTextField)(com.GetChildAt(2));
				m_WuGongText = (FairyGUI.GTextField)(com.GetChildAt(3));
			}
		}

		public override void Dispose()
		{
			// Repeated Dispose calls return here, so the registry removal below runs only once.
			if(IsDisposed)
			{
				return;
			}
			
			base.Dispose();
			
			GObjectHelper.Remove(self);
			self = null;
			m_button = null;
			m_n0 = null;
			m_icon = null;
			m_title = null;
			m_WuGongText = null;
		}
	}
}
