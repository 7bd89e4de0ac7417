/*
 * Wraps the MainPanelPack "LoginCom" component and its single nested button. The AwakeSystem
 * passes the object given to AddChild on to Awake. Awake names the entity and registers the
 * component in GObjectHelper so that GetFormPool can find it later. It then builds an
 * FUI_TapLoginBtn wrapper for child 0 under the same domain. Dispose removes the registration,
 * disposes that nested wrapper and clears both references.
 */
using UnityEngine;
using FairyGUI;

namespace ET
{
	public class FUI_LoginComAwakeSystem : AwakeSystem<FUI_LoginCom, FairyGUI.GObject>
	{
		/// <summary>
		/// Runs when AddChild&lt;FUI_LoginCom, GObject&gt; creates this entity and receives the
		/// same GObject.
		/// </summary>
		public override void Awake(FUI_LoginCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}
	public sealed class FUI_LoginCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "LoginCom";

		public FairyGUI.GComponent self;
		public FUI_TapLoginBtn m_LoginBtn;

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_LoginCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_LoginCom, FairyGUI.GObject>(CreateGObject());
		}

		public static async ETTask<FUI_LoginCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_LoginCom> tcs = ETTask<FUI_LoginCom>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_LoginCom, FairyGUI.GObject>(go));
			});
			return await tcs;
		}

		public static FUI_LoginCom Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_LoginCom, FairyGUI.GObject>(go);
		}
		
		public static FUI_LoginCom GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			FUI_LoginCom fui = GObjectHelper.Get<FUI_LoginCom>(go);
			if (fui == null)
			{
				fui = Create(domain, go);
			}
			fui.isFromFGUIPool = true;
			return fui;
		}
	
		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			this.GObject = go;
				
			if (string.IsNullOrWhiteSpace(Name))
			{
					this.Name = this.Id.ToString();
			}
					
			// Throws InvalidCastException unless go is a GComponent.
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
			// Child 0 is wrapped by FUI_TapLoginBtn.Create with the same domain rather than cast
			// directly, so it becomes a separate entity.
			m_LoginBtn = FUI_TapLoginBtn.Create(domain, com.GetChildAt(0));
			}
		}

		public override void Dispose()   
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			GObjectHelper.Remove(this.self);
			this.self = null;
			// The nested wrapper is disposed explicitly after base.Dispose, and then its field is
			// cleared.
			m_LoginBtn.Dispose();
			m_LoginBtn = null;
		}

		public const string URL = "ui://hk794iyws5559i";
	}

}
