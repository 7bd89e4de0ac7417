/*
 * Wraps the BloodPro progress bar from MainPanelPack as an ET entity. The static factories and the
 * AwakeSystem lead to Awake, which casts the object to GProgressBar, registers it with
 * GObjectHelper and binds its bar image, a second image and its title text by position. Dispose
 * unregisters the object and nulls these fields.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BloodProAwakeSystem : AwakeSystem<FUI_BloodPro, GObject>
	{
		public override void Awake(FUI_BloodPro self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BloodPro : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BloodPro";
        
		public GProgressBar self;
		public GImage m_bar;
		public GImage m_n0;
		public GTextField m_title;
		public const string URL = "ui://hk794iywefcphjef";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BloodPro CreateInstance(Entity domain)
		{
			// CreateObject is synchronous; if it returns null, the child entity is still added,
			// but Awake leaves it unbound.
			return domain.AddChild<FUI_BloodPro, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BloodPro> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_BloodPro> tcs = ETTask<FUI_BloodPro>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BloodPro, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_BloodPro Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BloodPro, GObject>(go);
		}
		public static FUI_BloodPro GetFormPool(Entity domain, GObject go)
		{
			FUI_BloodPro fui = GObjectHelper.Get<FUI_BloodPro>(go);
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

			// A GProgressBar is a GComponent in FairyGUI, so asCom below is non-null and the child
			// bindings run.
			self = (GProgressBar)go;
			GObjectHelper.Add(self, this);

			var com = go.asCom;
			if (com != null)
			{
				// Children are taken in package order: 0 is the bar, 1 the other image and 2 the
				// title.
				m_bar = (FairyGUI.GImage)(com.GetChildAt(0));
				m_n0 = (FairyGUI.GImage)(com.GetChildAt(1));
				m_title = (FairyGUI.GTextField)(com.GetChildAt(2));
			}
		}

		public override void Dispose()
		{
			if(IsDisposed)
			{
				return;
			}
			
			// The base disposal runs first; self is still set at that point, so the registry
			// removal that follows can find it.
			base.Dispose();
			
			GObjectHelper.Remove(self);
			self = null;
			m_bar = null;
			m_n0 = null;
			m_title = null;
		}
	}
}
