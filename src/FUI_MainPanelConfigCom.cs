/*
 * Wraps the MainPanelPack "MainPanelConfigCom" panel, whose four children are two graphs and two
 * FUI_SingleBtn buttons. The AwakeSystem passes the GObject given to AddChild into Awake. Awake
 * names the entity, registers it in GObjectHelper for GetFormPool lookups and binds children 0 to
 * 3 by position. Dispose clears the GObjectHelper entry, disposes the two button wrappers and
 * nulls the graph references.
 */
using UnityEngine;
using FairyGUI;

namespace ET
{
	public class FUI_MainPanelConfigComAwakeSystem : AwakeSystem<FUI_MainPanelConfigCom, FairyGUI.GObject>
	{
		/// <summary>
		/// Also runs when FUI_MainPanel wraps its child 50 through Create.
		/// </summary>
		public override void Awake(FUI_MainPanelConfigCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}
	public sealed class FUI_MainPanelConfigCom : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "MainPanelConfigCom";

		public FairyGUI.GComponent self;
		public FairyGUI.GGraph m_Mask;
		public FairyGUI.GGraph m_n218;
		public FUI_SingleBtn m_MusicBtn;
		public FUI_SingleBtn m_QuitBtn;

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_MainPanelConfigCom CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_MainPanelConfigCom, FairyGUI.GObject>(CreateGObject());
		}

		public static async ETTask<FUI_MainPanelConfigCom> CreateInstanceAsync(Entity domain)
		{
			ETTask<FUI_MainPanelConfigCom> tcs = ETTask<FUI_MainPanelConfigCom>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_MainPanelConfigCom, FairyGUI.GObject>(go));
			});
			return await tcs;
		}

		public static FUI_MainPanelConfigCom Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_MainPanelConfigCom, FairyGUI.GObject>(go);
		}
		
		public static FUI_MainPanelConfigCom GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			FUI_MainPanelConfigCom fui = GObjectHelper.Get<FUI_MainPanelConfigCom>(go);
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
				// Children 0 and 1 are plain graphs and are only cast; children 2 and 3 get
				// FUI_SingleBtn wrappers under the same domain.
				m_Mask = (FairyGUI.GGraph)(com.GetChildAt(0));
				m_n218 = (FairyGUI.GGraph)(com.GetChildAt(1));
				m_MusicBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(2));
				m_QuitBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(3));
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
			m_Mask = null;
			m_n218 = null;
			// The button wrappers are disposed explicitly, while the graphs only need their
			// references dropped.
			m_MusicBtn.Dispose();
			m_MusicBtn = null;
			m_QuitBtn.Dispose();
			m_QuitBtn = null;
		}

		public const string URL = "ui://hk794iywakvzjdt";
	}

}
