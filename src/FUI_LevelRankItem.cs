/*
 * Binds a MainPanelPack row component with a controller, an image and three text fields to an
 * entity. The static creators reach AddChild, the AwakeSystem hands the object to Awake, and Awake
 * fills the fields by index and registers the pair with GObjectHelper. Dispose undoes that
 * registration, and GetFormPool lets one object be bound again to the wrapper it already has.
 */
namespace ET
{
	public class FUI_LevelRankItemAwakeSystem : AwakeSystem<FUI_LevelRankItem, FairyGUI.GObject> 
	{
		public override void Awake(FUI_LevelRankItem self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_LevelRankItem : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "LevelRankItem";
		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller m_IsMe;
		public FairyGUI.GImage m_n206;
		public FairyGUI.GTextField m_RankIndex;
		public FairyGUI.GTextField m_PlayerName;
		public FairyGUI.GTextField m_Level;
		public const string URL = "ui://hk794iywun9hjd9";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_LevelRankItem CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_LevelRankItem, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_LevelRankItem> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_LevelRankItem> tcs = ETTask<FUI_LevelRankItem>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_LevelRankItem, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_LevelRankItem Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_LevelRankItem, FairyGUI.GObject>(go);
		}

		public static FUI_LevelRankItem GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			// A hit skips AddChild entirely, so Awake does not run again and the stored field
			// references are kept as they were.
			var ui = GObjectHelper.Get<FUI_LevelRankItem>(go);
			if (ui == null)
			{
				ui = Create(domain, go);
			}
			// The flag is set on both the reused wrapper and a newly created one.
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
			if (string.IsNullOrWhiteSpace(this.Name))
				this.Name = this.Id.ToString();
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				// m_IsMe is controller 0 while m_n206 is child 0, because the two index sequences
				// are separate.
				m_IsMe = com.GetControllerAt(0);
				m_n206 = (FairyGUI.GImage)com.GetChildAt(0);
				m_RankIndex = (FairyGUI.GTextField)com.GetChildAt(1);
				m_PlayerName = (FairyGUI.GTextField)com.GetChildAt(2);
				m_Level = (FairyGUI.GTextField)com.GetChildAt(3);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			// With the IsDisposed guard above, a second call returns before touching GObjectHelper
			// again.
			base.Dispose();
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_IsMe = null;
			m_n206 = null;
			m_RankIndex = null;
			m_PlayerName = null;
			m_Level = null;
		}
	}
}
