/*
 * Wraps the BaiXiaoShengCom panel, which has eleven children: a graph, an image, a refresh button,
 * text fields, an ad prize button, three option buttons and two material texts. Awake binds each
 * child by position. Five of the children become nested wrapper entities whose own Awake methods
 * bind their inner parts. Dispose unregisters the panel and then disposes those five wrappers
 * before nulling them.
 */
using FairyGUI;

namespace ET
{
	public class FUI_BaiXiaoShengComAwakeSystem : AwakeSystem<FUI_BaiXiaoShengCom, GObject>
	{
		public override void Awake(FUI_BaiXiaoShengCom self, GObject go)
		{
			self.Awake(go);
		}
	}

	public  sealed class FUI_BaiXiaoShengCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "BaiXiaoShengCom";
        
		public GComponent self;
		public GGraph m_n240;
		public GImage m_n228;
		public FUI_SingleBtn m_RefreshBtn;
		public GTextField m_n239;
		public FUI_ADPrizeBtn m_ADTipBtn;
		public GTextField m_n243;
		public FUI_BXSBtn m_Option1;
		public FUI_BXSBtn m_Option2;
		public FUI_BXSBtn m_Option3;
		public GTextField m_Option1Mat;
		public GTextField m_Option2Mat;
		public const string URL = "ui://hk794iywe7m7hjh5";
		
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUI_BaiXiaoShengCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_BaiXiaoShengCom, GObject>(CreateGObject());
		}
		
		public static ETTask<FUI_BaiXiaoShengCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_BaiXiaoShengCom> tcs = ETTask<FUI_BaiXiaoShengCom>.Create(true);
			// ETTask is created before the load starts, so the callback always has a task to
			// complete, even if the package calls back right away.
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_BaiXiaoShengCom, GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_BaiXiaoShengCom Create(Entity domain, GObject go)
		{
			return domain.AddChild<FUI_BaiXiaoShengCom, GObject>(go);
		}
		public static FUI_BaiXiaoShengCom GetFormPool(Entity domain, GObject go)
		{
			FUI_BaiXiaoShengCom fui = GObjectHelper.Get<FUI_BaiXiaoShengCom>(go);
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
				// Positions 0 to 10 must match the component's child order in the package; adding
				// or moving a child shifts every later index.
				m_n240 = (FairyGUI.GGraph)(com.GetChildAt(0));
				m_n228 = (FairyGUI.GImage)(com.GetChildAt(1));
				m_RefreshBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
				m_n239 = (FairyGUI.GTextField)(com.GetChildAt(3));
				// The ad tip button and the three options are wrapped as FUI_ADPrizeBtn and
				// FUI_BXSBtn. Each of these casts its child to GButton, so those children must be
				// buttons.
				m_ADTipBtn = FUI_ADPrizeBtn.Create(domain, com.GetChildAt(4));
				m_n243 = (FairyGUI.GTextField)(com.GetChildAt(5));
				m_Option1 = FUI_BXSBtn.Create(domain, com.GetChildAt(6));
				m_Option2 = FUI_BXSBtn.Create(domain, com.GetChildAt(7));
				m_Option3 = FUI_BXSBtn.Create(domain, com.GetChildAt(8));
				m_Option1Mat = (FairyGUI.GTextField)(com.GetChildAt(9));
				m_Option2Mat = (FairyGUI.GTextField)(com.GetChildAt(10));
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
			m_n240 = null;
			m_n228 = null;
			// Each of the five nested wrappers is disposed here. The plain FairyGUI fields are
			// only nulled, since they are not entities.
			m_RefreshBtn.Dispose();
			m_RefreshBtn = null;
			m_n239 = null;
			m_ADTipBtn.Dispose();
			m_ADTipBtn = null;
			m_n243 = null;
			m_Option1.Dispose();
			m_Option1 = null;
			m_Option2.Dispose();
			m_Option2 = null;
			m_Option3.Dispose();
			m_Option3 = null;
			m_Option1Mat = null;
			m_Option2Mat = null;
		}
	}
}
