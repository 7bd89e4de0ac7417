/*
 * Binds a MainPanelPack component whose only bound child is a text field to an entity. The static
 * creators all end in AddChild, and the AwakeSystem forwards the object to Awake. Awake stores the
 * object, names the entity and registers it with GObjectHelper, and Dispose undoes the
 * registration and drops both references.
 */
namespace ET
{
	public class FUI_HFYinsiTextComAwakeSystem : AwakeSystem<FUI_HFYinsiTextCom, FairyGUI.GObject> 
	{
		public override void Awake(FUI_HFYinsiTextCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}

	public sealed class FUI_HFYinsiTextCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "HFYinsiTextCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GTextField m_n0;
		public const string URL = "ui://hk794iywh137ak";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			// The callback fires once the package has built the object, and CreateInstanceAsync
			// completes its task from there.
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_HFYinsiTextCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_HFYinsiTextCom, FairyGUI.GObject>(CreateGObject());
		}

		public static ETTask<FUI_HFYinsiTextCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_HFYinsiTextCom> tcs = ETTask<FUI_HFYinsiTextCom>.Create(true);
			CreateGObjectAsync(go =>
			{
				tcs.SetResult(domain.AddChild<FUI_HFYinsiTextCom, FairyGUI.GObject>(go));
			});
			return tcs;
		}
		
		public static FUI_HFYinsiTextCom Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_HFYinsiTextCom, FairyGUI.GObject>(go);
		}

		public static FUI_HFYinsiTextCom GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			var ui = GObjectHelper.Get<FUI_HFYinsiTextCom>(go);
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
			// Because of IsNullOrWhiteSpace, a name made only of spaces is also replaced by the
			// Id.
			if (string.IsNullOrWhiteSpace(this.Name))
				this.Name = this.Id.ToString();
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			var com = go.asCom;
			if(com != null)
			{
				// Only child 0 is read, and any further children of the component stay unbound.
				m_n0 = (FairyGUI.GTextField)com.GetChildAt(0);
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}

			// base.Dispose runs before unregistering, while self still holds the object needed as
			// the lookup key.
			base.Dispose();
            GObjectHelper.Remove(this.self);
			this.self = null;
			m_n0 = null;
		}
	}
}
