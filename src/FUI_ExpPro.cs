/*
 * Wraps a progress-bar object from the MainPanelPack package in an entity, which can be built
 * synchronously, asynchronously, from a given object or through a pool lookup. Each path ends in
 * AddChild under the given entity. Awake then casts the object, registers the pair with
 * GObjectHelper and binds its two graph children by index, and Dispose reverses the registration.
 */
namespace ET
{
	public sealed class FUI_ExpPro : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "ExpPro";
		
		public FairyGUI.GProgressBar self;
		public FairyGUI.GGraph m_n0;
		public FairyGUI.GGraph m_bar;
		public const string URL = "ui://hk794iywifznhjh0";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_ExpPro CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_ExpPro, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_ExpPro> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_ExpPro> tcs = ETTask<FUI_ExpPro>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_ExpPro, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_ExpPro Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_ExpPro, FairyGUI.GObject>(go);
		}

		public static FUI_ExpPro GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			// An object already registered with GObjectHelper by an earlier Awake returns its
			// existing wrapper instead of a new child, and either way the result is marked as
			// pool-sourced.
			var ui = GObjectHelper.Get<FUI_ExpPro>(go);
			if (ui == null)
			{
				ui = Create(domain, go);
			}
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
			// The cast throws InvalidCastException if the object is not a progress bar.
			this.self = (FairyGUI.GProgressBar)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				m_n0 = (FairyGUI.GGraph)com.GetChildAt(0);
				m_bar = (FairyGUI.GGraph)com.GetChildAt(1);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			base.Dispose();
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_n0 = null;
			m_bar = null;
		}
	}
}
