/*
 * Wraps the CDKeyCom dialog, which holds two images, cancel and confirm buttons, and a text input.
 * The flow is the same as the other wrappers: the factories add the entity, Awake registers it
 * with GObjectHelper and binds the children by position, and Dispose unregisters it. Both buttons
 * are separate FUI_SingleBtn entities that are disposed together with the dialog.
 */
using FairyGUI;

namespace ET
{
	public class FUI_CDKeyComAwakeSystem : AwakeSystem<FUI_CDKeyCom, GObject>
	{
		public override void Awake(FUI_CDKeyCom self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_CDKeyCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "CDKeyCom";
        
		public GComponent self;
		public GImage m_n23;
		public FUI_SingleBtn m_CancelBtn;
		public FUI_SingleBtn m_YesBtn;
		public GImage m_n29;
		public GTextInput m_CDKey;
		public const string URL = "ui://hk794iywfj2ha6";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_CDKeyCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_CDKeyCom, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_CDKeyCom> CreateInstanceAsync(Entity domain)
		{
			// The async variant returns immediately with a pending task; the dialog entity only
			// exists once the load callback runs.
			ETTask<FUI_CDKeyCom> tcs = ETTask<FUI_CDKeyCom>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_CDKeyCom, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_CDKeyCom Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_CDKeyCom, GObject>(go);
		}
		public static FUI_CDKeyCom GetFormPool(Entity domain, GObject go)
		{
			FUI_CDKeyCom fui = GObjectHelper.Get<FUI_CDKeyCom>(go);
			if (fui == null)
			{
				fui = Create(domain, go);
			}

			fui.isFromFGUIPool = true;
			return fui;
		}
		
		public void Awake(GObject go)
		{
			if(go == null)
                return;
			
			GObject = go;

			if (string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString();
			}

			self = (GComponent)go;
			GObjectHelper.Add(self, this);

			var com = go.asCom;
			if (com != null)
			{
				m_n23 = (FairyGUI.GImage)(com.GetChildAt(0));
				// Positions 1 and 2 become two independent button entities, each disposed below.
				m_CancelBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(1));
				m_YesBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
				m_n29 = (FairyGUI.GImage)(com.GetChildAt(3));
				// Child 4 is cast to GTextInput, so it must be an editable input field in the
				// package.
				m_CDKey = (FairyGUI.GTextInput)(com.GetChildAt(4));
			}
		}

		public override void Dispose()
		{
			if(IsDisposed)
			{
				return;
			}
			
			base.Dispose();
			
			GObjectHelper.Remove(self);
			self = null;
			m_n23 = null;
			// The buttons are disposed in the order they were bound, and each field is nulled
			// right after its wrapper is disposed.
			m_CancelBtn.Dispose();
			m_CancelBtn = null;
			m_YesBtn.Dispose();
			m_YesBtn = null;
			m_n29 = null;
			m_CDKey = null;
		}
	}
}
