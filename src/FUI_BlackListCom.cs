/*
 * Wraps the BlackListCom panel, which holds a graph, an image, a quit button and a tip text. The
 * factories add the wrapper under a given entity, and the AwakeSystem hands the GObject to Awake,
 * which registers it and binds the children by position. The quit button is a nested FUI_SingleBtn
 * entity, and Dispose disposes it after the registry entry is removed.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BlackListComAwakeSystem : AwakeSystem<FUI_BlackListCom, GObject>
	{
		public override void Awake(FUI_BlackListCom self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BlackListCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BlackListCom";
        
		public GComponent self;
		public GGraph m_VersionTipCom;
		public GImage m_n46;
		public FUI_SingleBtn m_QuitBtn;
		public GTextField m_TipText;
		public const string URL = "ui://hk794iywknqraj";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BlackListCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_BlackListCom, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BlackListCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_BlackListCom> tcs = ETTask<FUI_BlackListCom>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BlackListCom, GObject>(go));
			});
			return tcs;
		}
		
		/// <summary>
		/// Unlike CreateInstance, Create takes an existing GObject. This is the same route the
		/// panels here use to wrap their nested buttons.
		/// </summary>
		public static FUI_BlackListCom Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BlackListCom, GObject>(go);
		}
		public static FUI_BlackListCom GetFormPool(Entity domain, GObject go)
		{
			FUI_BlackListCom fui = GObjectHelper.Get<FUI_BlackListCom>(go);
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
				// Index 0 is bound as a GGraph; the cast follows the package's element type, so
				// changing that element's type breaks this line.
				m_VersionTipCom = (FairyGUI.GGraph)(com.GetChildAt(0));
				m_n46 = (FairyGUI.GImage)(com.GetChildAt(1));
				m_QuitBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
				m_TipText = (FairyGUI.GTextField)(com.GetChildAt(3));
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
			m_VersionTipCom = null;
			m_n46 = null;
			// The nested quit button has its own IsDisposed guard, so disposing it here has no
			// effect if it was already disposed elsewhere.
			m_QuitBtn.Dispose();
			m_QuitBtn = null;
			m_TipText = null;
		}
	}
}
