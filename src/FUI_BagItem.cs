/*
 * Wraps the BagItem component, which holds an image, a description text and a use button. A
 * wrapper is registered with GObjectHelper in Awake, so GetFormPool can find it again for the same
 * GObject. The use button is a nested FUI_SingleBtn entity that Dispose tears down explicitly.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BagItemAwakeSystem : AwakeSystem<FUI_BagItem, GObject>
	{
		public override void Awake(FUI_BagItem self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BagItem : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BagItem";
        
		public GComponent self;
		public GImage m_XinFaItem;
		public GTextField m_Desc;
		public FUI_SingleBtn m_UseBtn;
		public const string URL = "ui://hk794iywc1fvhjh7";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BagItem CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_BagItem, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BagItem> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_BagItem> tcs = ETTask<FUI_BagItem>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BagItem, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_BagItem Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BagItem, GObject>(go);
		}
		/// <summary>
		/// isFromFGUIPool is set even when the wrapper was just created, so every object passed
		/// through here is treated as pool-sourced.
		/// </summary>
		public static FUI_BagItem GetFormPool(Entity domain, GObject go)
		{
			FUI_BagItem fui = GObjectHelper.Get<FUI_BagItem>(go);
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
				m_XinFaItem = (FairyGUI.GImage)(com.GetChildAt(0));
				m_Desc = (FairyGUI.GTextField)(com.GetChildAt(1));
				// Index 2 becomes its own FUI_SingleBtn entity, while indices 0 and 1 are plain
				// FairyGUI references.
				m_UseBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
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
			m_XinFaItem = null;
			m_Desc = null;
			// The nested button is disposed here because it is a separate entity; the plain
			// references above are only nulled.
			m_UseBtn.Dispose();
			m_UseBtn = null;
		}
	}
}
