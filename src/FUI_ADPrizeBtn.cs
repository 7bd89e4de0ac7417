/*
 * Wraps the ADPrizeBtn button from MainPanelPack as an ET entity. The static factories either
 * build the FairyGUI object or take one that already exists, then add the wrapper as a child of
 * the given entity. The AwakeSystem passes that object to Awake, which casts it to GButton,
 * registers the pair with GObjectHelper and binds the controller and children by position. Dispose
 * removes the registration and clears every field.
 */
using FairyGUI;

namespace ET
{
	public class FUI_ADPrizeBtnAwakeSystem : AwakeSystem<FUI_ADPrizeBtn, GObject>
	{
		public override void Awake(FUI_ADPrizeBtn self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_ADPrizeBtn : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "ADPrizeBtn";
        
		public GButton self;
		public Controller m_button;
		public GImage m_n0;
		public GImage m_n1;
		public GImage m_n2;
		public GTextField m_title;
		public GImage m_n5;
		public GTextField m_n6;
		public const string URL = "ui://hk794iywdq26az";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_ADPrizeBtn CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_ADPrizeBtn, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_ADPrizeBtn> CreateInstanceAsync(Entity domain)
		{
			// The task completes only when the package invokes the callback, so the wrapper is
			// added to domain at that point and not when this method returns.
			ETTask<FUI_ADPrizeBtn> tcs = ETTask<FUI_ADPrizeBtn>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_ADPrizeBtn, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_ADPrizeBtn Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_ADPrizeBtn, GObject>(go);
		}
		public static FUI_ADPrizeBtn GetFormPool(Entity domain, GObject go)
		{
			// Reuses the wrapper that Awake registered for this GObject and creates one only when
			// none exists; either way it is flagged as pool-sourced.
			FUI_ADPrizeBtn fui = GObjectHelper.Get<FUI_ADPrizeBtn>(go);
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

			self = (GButton)go;
			GObjectHelper.Add(self, this);

			var com = go.asCom;
			if (com != null)
			{
				// Children are read by position, 0 through 5, so reordering them in the UI package
				// makes these casts fail or bind the wrong element.
				m_button = com.GetControllerAt(0);
				m_n0 = (FairyGUI.GImage)(com.GetChildAt(0));
				m_n1 = (FairyGUI.GImage)(com.GetChildAt(1));
				m_n2 = (FairyGUI.GImage)(com.GetChildAt(2));
				m_title = (FairyGUI.GTextField)(com.GetChildAt(3));
				m_n5 = (FairyGUI.GImage)(com.GetChildAt(4));
				m_n6 = (FairyGUI.GTextField)(com.GetChildAt(5));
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
			m_button = null;
			m_n0 = null;
			m_n1 = null;
			m_n2 = null;
			m_title = null;
			m_n5 = null;
			m_n6 = null;
		}
	}
}
