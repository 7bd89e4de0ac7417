/*
 * Wraps the BagCom panel, a plain GComponent that holds a graph, the bag list and a cancel button.
 * The factories and AwakeSystem follow the shared pattern. The cancel button gets its own
 * FUI_SingleBtn entity, so its lifetime is tied to this panel only through Dispose, which disposes
 * it explicitly after unregistering self.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BagComAwakeSystem : AwakeSystem<FUI_BagCom, GObject>
	{
		public override void Awake(FUI_BagCom self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BagCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BagCom";
        
		public GComponent self;
		public GGraph m_n235;
		public GList m_BagList;
		public FUI_SingleBtn m_CancelBtn;
		public const string URL = "ui://hk794iywc1fvhjh6";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BagCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_BagCom, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BagCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_BagCom> tcs = ETTask<FUI_BagCom>.Create(true);
			// The callback receives whatever the package produced; a null object still yields a
			// child entity, because Awake then returns without binding.
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BagCom, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_BagCom Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BagCom, GObject>(go);
		}
		public static FUI_BagCom GetFormPool(Entity domain, GObject go)
		{
			FUI_BagCom fui = GObjectHelper.Get<FUI_BagCom>(go);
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
				m_n235 = (FairyGUI.GGraph)(com.GetChildAt(0));
				m_BagList = (FairyGUI.GList)(com.GetChildAt(1));
				// Child 2 is wrapped rather than cast. This creates a second entity that has to be
				// disposed together with this one.
				m_CancelBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
			}
		}

		public override void Dispose()
		{
			if(IsDisposed)
			{
				return;
			}
			
			base.Dispose();
			
			// Remove runs before self is cleared because the registered GObject is the key it
			// needs.
			GObjectHelper.Remove(self);
			self = null;
			m_n235 = null;
			m_BagList = null;
			m_CancelBtn.Dispose();
			m_CancelBtn = null;
		}
	}
}
