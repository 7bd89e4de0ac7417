/*
 * Wraps the MainPanelPack "ListItemBtn" button as an entity whose fields point at its first
 * controller and its four children. A GObject comes from UIPackage, either directly or through a
 * callback, or the caller supplies it. It is then handed to domain.AddChild. Awake binds the
 * fields by index and records the object-to-wrapper pair in GObjectHelper. GetFormPool reuses the
 * wrapper already recorded for an object, and Dispose removes that record and drops every
 * reference.
 */
namespace ET
{
	public sealed class FUI_ListItemBtn : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "ListItemBtn";

		public FairyGUI.GButton self;
		public FairyGUI.Controller m_button;
		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		public FairyGUI.GTextField m_Count;
		public FairyGUI.GTextField m_Desc;

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_ListItemBtn CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_ListItemBtn, FairyGUI.GObject>(CreateGObject());
		}

		public static async ETTask<FUI_ListItemBtn> CreateInstanceAsync(Entity domain)
		{
			// The task is completed from the creation callback, so the await resumes only after
			// the object exists and its wrapper has been added under domain.
			ETTask<FUI_ListItemBtn> tcs = ETTask<FUI_ListItemBtn>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_ListItemBtn, FairyGUI.GObject>(go));
			});
			return await tcs;
		}

		public static FUI_ListItemBtn Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_ListItemBtn, FairyGUI.GObject>(go);
		}
		
		public static FUI_ListItemBtn GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			FUI_ListItemBtn fui = GObjectHelper.Get<FUI_ListItemBtn>(go);
			if (fui == null)
			{
				fui = Create(domain, go);
			}
			// The flag is set on reused and newly created wrappers alike.
			fui.isFromFGUIPool = true;
			return fui;
		}
	
		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			this.GObject = go;
				
			if (string.IsNullOrWhiteSpace(Name))
			{
					this.Name = this.Id.ToString();
			}
					
			// Throws InvalidCastException unless go is a GButton.
			this.self = (FairyGUI.GButton)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				// Bindings are positional: controller 0, then children 0 to 3 in field order.
				m_button = com.GetControllerAt(0);
				m_icon = (FairyGUI.GLoader)(com.GetChildAt(0));
				m_title = (FairyGUI.GTextField)(com.GetChildAt(1));
				m_Count = (FairyGUI.GTextField)(com.GetChildAt(2));
				m_Desc = (FairyGUI.GTextField)(com.GetChildAt(3));
			}
		}

		public override void Dispose()   
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			GObjectHelper.Remove(this.self);
			this.self = null;
			m_button = null;
			m_icon = null;
			m_title = null;
			m_Count = null;
			m_Desc = null;
		}

		public const string URL = "ui://hk794iywyinahjgt";
	}

}
