/*
 * Binds the MainPanelPack "MainPanel" root component to an entity that exposes its 18 controllers,
 * 51 children and 10 transitions as fields. Creation follows the same route as the smaller
 * wrappers: UIPackage makes a GObject or the caller supplies one, it goes to domain.AddChild, and
 * the AwakeSystem calls Awake. Awake fills every field purely by index. It casts plain children
 * and builds nested FUI_* wrappers for composite ones, among them FUI_LoginCom and
 * FUI_MainPanelConfigCom. Dispose unregisters the root from GObjectHelper, disposes each nested
 * wrapper and nulls all references.
 */
using UnityEngine;
using FairyGUI;

namespace ET
{
	public class FUI_MainPanelAwakeSystem : AwakeSystem<FUI_MainPanel, FairyGUI.GObject>
	{
		/// <summary>
		/// Invoked for AddChild&lt;FUI_MainPanel, GObject&gt;; because of Awake's null check, a
		/// null object leaves the wrapper unbound.
		/// </summary>
		public override void Awake(FUI_MainPanel self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}
	public sealed class FUI_MainPanel : FUI
	{
		public const string UIPackageName = "MainPanelPack";
		public const string UIResName = "MainPanel";

		/// <summary>
		/// The root as a GComponent; the cast in Awake throws InvalidCastException for any other
		/// GObject type.
		/// </summary>
		public FairyGUI.GComponent self;
		/// <summary>
		/// These fields, in declaration order, match controller indices 0 to 17 of the root, so
		/// moving a controller in the package changes which one each field holds.
		/// </summary>
		public FairyGUI.Controller m_MainProcessCtrl;
		public FairyGUI.Controller m_CDKeyComCtrl;
		public FairyGUI.Controller m_VersionErrorTipCtrl;
		public FairyGUI.Controller m_YinsiCtrl;
		public FairyGUI.Controller m_GMStateCtrl;
		public FairyGUI.Controller m_GMBtnCtrl;
		public FairyGUI.Controller m_RankCtrl;
		public FairyGUI.Controller m_LogCtrl;
		public FairyGUI.Controller m_ConfigCtrl;
		public FairyGUI.Controller m_SignInCtrl;
		public FairyGUI.Controller m_EntranceDoorCtrl;
		public FairyGUI.Controller m_EquipComboCtrl;
		public FairyGUI.Controller m_NeiGongCtrl;
		public FairyGUI.Controller m_GameOverCtrl;
		public FairyGUI.Controller m_BaiXiaoShengCtrl;
		public FairyGUI.Controller m_BagCtrl;
		public FairyGUI.Controller m_CastStateCtrl;
		public FairyGUI.Controller m_RestartCtrl;
		/// <summary>
		/// From here to m_ConfigCom, the fields follow root children 0 through 50 in this exact
		/// order.
		/// </summary>
		public FairyGUI.GGraph m_n2;
		public FairyGUI.GImage m_n270;
		/// <summary>
		/// Nested wrapper types are separate entities with their own bound fields; this panel only
		/// keeps references to them.
		/// </summary>
		public FUI_MainWaveCom m_MainWaveCom;
		public FUI_SingleBtn m_NeiGongBtn;
		public FUI_SingleBtn m_BXSBtn;
		public FUI_SingleBtn m_WQKBtn;
		public FUI_SingleBtn m_RestartBtn;
		public FairyGUI.GTextField m_Degree;
		public FairyGUI.GTextField m_MapName;
		public FairyGUI.GTextField m_Mat1Count;
		public FairyGUI.GTextField m_Mat2Count;
		public FairyGUI.GGraph m_TouchPad;
		public FairyGUI.GImage m_n271;
		public FUI_SingleBtn m_SpeedBtn;
		public FUI_SingleBtn m_CastBtn;
		public FUI_ADPrizeBtn m_ADTipBtn;
		public FUI_HeroCard m_Hero;
		public FUI_BaiXiaoShengCom m_BaiXiaoShengCom;
		public FUI_SingleBtn m_BagBtn;
		public FUI_EntranceDoorCom m_EntranceDoorCom;
		public FUI_SkillConfigCom m_SkillConfigCom;
		public FUI_NeiGongCom m_NeiGongCom;
		public FUI_BagCom m_BagCom;
		public FairyGUI.GTextField m_PrizeTip;
		public FUI_GameOverCom m_GameOverCom;
		public FUI_QuestionCom m_RestartCom;
		public FUI_SingleBtn m_SignInBtn;
		public FUI_SingleBtn m_RankBtn;
		public FUI_SingleBtn m_CDKeyBtn;
		public FairyGUI.GGraph m_RankMask;
		public FUI_RankCom m_RankCom;
		public FUI_SignInCom m_SignInCom;
		public FUI_MainPanelGMCom m_GMCom;
		public FUI_MainPanelMultSelectBtn m_LogBtn;
		public FairyGUI.GTextField m_ErrorTip;
		public FUI_MainPanelMultSelectBtn m_GMBtn;
		public FUI_SingleBtn m_ShowExpressADBtn;
		public FUI_SingleBtn m_CloseExpressADBtn;
		public FUI_CDKeyCom m_CDKeyCom;
		public FUI_SingleBtn m_FCMBtn;
		public FUI_FCMCom m_FCMCom;
		public FUI_LoginCom m_LoginCom;
		public FairyGUI.GGraph m_YinsiBg;
		public FairyGUI.GList m_YinsiList;
		public FUI_SingleBtn m_YesBtn;
		public FairyGUI.GGroup m_YinsiZhengce;
		public FairyGUI.GTextField m_TipText;
		public FUI_VersionTipCom m_VersionTipCom;
		public FUI_BlackListCom m_BlackListCom;
		public FUI_SingleBtn m_ConfigBtn;
		public FUI_MainPanelConfigCom m_ConfigCom;
		/// <summary>
		/// Transitions 0 through 9 of the root, in declaration order.
		/// </summary>
		public FairyGUI.Transition m_TipTween;
		public FairyGUI.Transition m_JinHarmerTween;
		public FairyGUI.Transition m_YinHarmerTween;
		public FairyGUI.Transition m_ObstacleTween;
		public FairyGUI.Transition m_WallTween;
		public FairyGUI.Transition m_NavLineTween;
		public FairyGUI.Transition m_RankTipTween;
		public FairyGUI.Transition m_PrizeTween;
		public FairyGUI.Transition m_ADBtnEffect;
		public FairyGUI.Transition m_ResetADPosEffect;

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		/// <summary>
		/// Creates the object synchronously before AddChild runs, so the returned panel is already
		/// bound when this returns.
		/// </summary>
		public static FUI_MainPanel CreateInstance(Entity domain)
		{
			return domain.AddChild<FUI_MainPanel, FairyGUI.GObject>(CreateGObject());
		}

		public static async ETTask<FUI_MainPanel> CreateInstanceAsync(Entity domain)
		{
			// The awaiting caller resumes only after the callback has added the entity, so the
			// result is bound to the object that the callback received.
			ETTask<FUI_MainPanel> tcs = ETTask<FUI_MainPanel>.Create(true);
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(domain.AddChild<FUI_MainPanel, FairyGUI.GObject>(go));
			});
			return await tcs;
		}

		public static FUI_MainPanel Create(Entity domain, FairyGUI.GObject go)
		{
			return domain.AddChild<FUI_MainPanel, FairyGUI.GObject>(go);
		}
		
		/// <summary>
		/// Returns the wrapper already registered for go in GObjectHelper, or else creates one, and
		/// marks it as coming from the pool either way.
		/// </summary>
		public static FUI_MainPanel GetFormPool(Entity domain, FairyGUI.GObject go)
		{
			FUI_MainPanel fui = GObjectHelper.Get<FUI_MainPanel>(go);
			if (fui == null)
			{
				fui = Create(domain, go);
			}
			fui.isFromFGUIPool = true;
			return fui;
		}
	
		public void Awake(FairyGUI.GObject go)
		{
			// With a null object every field stays null, although the entity itself already
			// exists.
			if (go == null)
			{
				return;
			}
			this.GObject = go;
				
			// A blank or whitespace name falls back to the entity Id; for example, Id 1024 gives
			// the Name "1024".
			if (string.IsNullOrWhiteSpace(Name))
			{
					this.Name = this.Id.ToString();
			}
					
			this.self = (FairyGUI.GComponent)go;
			// This registration lets GetFormPool find this wrapper from the same GObject; Dispose
			// removes the entry again.
			GObjectHelper.Add(this.self, this);
			// asCom is non-null here because go has just been cast to GComponent, so the binding
			// block runs whenever the cast succeeds.
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				// Indices are positional, so the order of these lines must track the controller
				// order in the package.
				m_MainProcessCtrl = com.GetControllerAt(0);
				m_CDKeyComCtrl = com.GetControllerAt(1);
				m_VersionErrorTipCtrl = com.GetControllerAt(2);
				m_YinsiCtrl = com.GetControllerAt(3);
				m_GMStateCtrl = com.GetControllerAt(4);
				m_GMBtnCtrl = com.GetControllerAt(5);
				m_RankCtrl = com.GetControllerAt(6);
				m_LogCtrl = com.GetControllerAt(7);
				m_ConfigCtrl = com.GetControllerAt(8);
				m_SignInCtrl = com.GetControllerAt(9);
				m_EntranceDoorCtrl = com.GetControllerAt(10);
				m_EquipComboCtrl = com.GetControllerAt(11);
				m_NeiGongCtrl = com.GetControllerAt(12);
				m_GameOverCtrl = com.GetControllerAt(13);
				m_BaiXiaoShengCtrl = com.GetControllerAt(14);
				m_BagCtrl = com.GetControllerAt(15);
				m_CastStateCtrl = com.GetControllerAt(16);
				m_RestartCtrl = com.GetControllerAt(17);
				// Plain children are cast to their FairyGUI type; if the package and these casts
				// disagree, an InvalidCastException is thrown here.
				m_n2 = (FairyGUI.GGraph)(com.GetChildAt(0));
				m_n270 = (FairyGUI.GImage)(com.GetChildAt(1));
				// Composite children go through each wrapper's Create with this panel's domain,
				// which, as FUI_LoginCom.Create shows, adds a nested entity with the child as its
				// awake argument.
				m_MainWaveCom = FUI_MainWaveCom.Create(domain, com.GetChildAt(2));
				m_NeiGongBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(3));
				m_BXSBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(4));
				m_WQKBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(5));
				m_RestartBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(6));
				m_Degree = (FairyGUI.GTextField)(com.GetChildAt(7));
				m_MapName = (FairyGUI.GTextField)(com.GetChildAt(8));
				m_Mat1Count = (FairyGUI.GTextField)(com.GetChildAt(9));
				m_Mat2Count = (FairyGUI.GTextField)(com.GetChildAt(10));
				m_TouchPad = (FairyGUI.GGraph)(com.GetChildAt(11));
				m_n271 = (FairyGUI.GImage)(com.GetChildAt(12));
				m_SpeedBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(13));
				m_CastBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(14));
				m_ADTipBtn = FUI_ADPrizeBtn.Create(domain, com.GetChildAt(15));
				m_Hero = FUI_HeroCard.Create(domain, com.GetChildAt(16));
				m_BaiXiaoShengCom = FUI_BaiXiaoShengCom.Create(domain, com.GetChildAt(17));
				m_BagBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(18));
				m_EntranceDoorCom = FUI_EntranceDoorCom.Create(domain, com.GetChildAt(19));
				m_SkillConfigCom = FUI_SkillConfigCom.Create(domain, com.GetChildAt(20));
				m_NeiGongCom = FUI_NeiGongCom.Create(domain, com.GetChildAt(21));
				m_BagCom = FUI_BagCom.Create(domain, com.GetChildAt(22));
				m_PrizeTip = (FairyGUI.GTextField)(com.GetChildAt(23));
				m_GameOverCom = FUI_GameOverCom.Create(domain, com.GetChildAt(24));
				m_RestartCom = FUI_QuestionCom.Create(domain, com.GetChildAt(25));
				m_SignInBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(26));
				m_RankBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(27));
				m_CDKeyBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(28));
				m_RankMask = (FairyGUI.GGraph)(com.GetChildAt(29));
				m_RankCom = FUI_RankCom.Create(domain, com.GetChildAt(30));
				m_SignInCom = FUI_SignInCom.Create(domain, com.GetChildAt(31));
				m_GMCom = FUI_MainPanelGMCom.Create(domain, com.GetChildAt(32));
				m_LogBtn = FUI_MainPanelMultSelectBtn.Create(domain, com.GetChildAt(33));
				m_ErrorTip = (FairyGUI.GTextField)(com.GetChildAt(34));
				m_GMBtn = FUI_MainPanelMultSelectBtn.Create(domain, com.GetChildAt(35));
				m_ShowExpressADBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(36));
				m_CloseExpressADBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(37));
				m_CDKeyCom = FUI_CDKeyCom.Create(domain, com.GetChildAt(38));
				m_FCMBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(39));
				m_FCMCom = FUI_FCMCom.Create(domain, com.GetChildAt(40));
				// FUI_LoginCom's own Awake then wraps its child 0 as FUI_TapLoginBtn, so this one
				// line builds two levels of wrappers.
				m_LoginCom = FUI_LoginCom.Create(domain, com.GetChildAt(41));
				m_YinsiBg = (FairyGUI.GGraph)(com.GetChildAt(42));
				m_YinsiList = (FairyGUI.GList)(com.GetChildAt(43));
				m_YesBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(44));
				m_YinsiZhengce = (FairyGUI.GGroup)(com.GetChildAt(45));
				m_TipText = (FairyGUI.GTextField)(com.GetChildAt(46));
				m_VersionTipCom = FUI_VersionTipCom.Create(domain, com.GetChildAt(47));
				m_BlackListCom = FUI_BlackListCom.Create(domain, com.GetChildAt(48));
				m_ConfigBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(49));
				// Child 50 is the last child bound; FUI_MainPanelConfigCom then binds its own four
				// children.
				m_ConfigCom = FUI_MainPanelConfigCom.Create(domain, com.GetChildAt(50));
				// Transitions are fetched by index after all children, in the order of the
				// transition fields.
				m_TipTween = com.GetTransitionAt(0);
				m_JinHarmerTween = com.GetTransitionAt(1);
				m_YinHarmerTween = com.GetTransitionAt(2);
				m_ObstacleTween = com.GetTransitionAt(3);
				m_WallTween = com.GetTransitionAt(4);
				m_NavLineTween = com.GetTransitionAt(5);
				m_RankTipTween = com.GetTransitionAt(6);
				m_PrizeTween = com.GetTransitionAt(7);
				m_ADBtnEffect = com.GetTransitionAt(8);
				m_ResetADPosEffect = com.GetTransitionAt(9);
			}
		}

		public override void Dispose()   
		{
			// Makes a second Dispose call a no-op.
			if (this.IsDisposed)
			{
				return;
			}

			// base.Dispose runs first; the cleanup below still reads self and the nested wrappers
			// afterwards.
			base.Dispose();

			// Drops the root's GObjectHelper entry, so a later GetFormPool on the same object
			// builds a fresh wrapper.
			GObjectHelper.Remove(this.self);
			this.self = null;
			// Controllers, plain children and transitions are only nulled; the FairyGUI objects
			// themselves are not disposed here.
			m_MainProcessCtrl = null;
			m_CDKeyComCtrl = null;
			m_VersionErrorTipCtrl = null;
			m_YinsiCtrl = null;
			m_GMStateCtrl = null;
			m_GMBtnCtrl = null;
			m_RankCtrl = null;
			m_LogCtrl = null;
			m_ConfigCtrl = null;
			m_SignInCtrl = null;
			m_EntranceDoorCtrl = null;
			m_EquipComboCtrl = null;
			m_NeiGongCtrl = null;
			m_GameOverCtrl = null;
			m_BaiXiaoShengCtrl = null;
			m_BagCtrl = null;
			m_CastStateCtrl = null;
			m_RestartCtrl = null;
			m_n2 = null;
			m_n270 = null;
			// Each nested wrapper is disposed before its field is cleared, following the same
			// order as Awake.
			m_MainWaveCom.Dispose();
			m_MainWaveCom = null;
			m_NeiGongBtn.Dispose();
			m_NeiGongBtn = null;
			m_BXSBtn.Dispose();
			m_BXSBtn = null;
			m_WQKBtn.Dispose();
			m_WQKBtn = null;
			m_RestartBtn.Dispose();
			m_RestartBtn = null;
			m_Degree = null;
			m_MapName = null;
			m_Mat1Count = null;
			m_Mat2Count = null;
			m_TouchPad = null;
			m_n271 = null;
			m_SpeedBtn.Dispose();
			m_SpeedBtn = null;
			m_CastBtn.Dispose();
			m_CastBtn = null;
			m_ADTipBtn.Dispose();
			m_ADTipBtn = null;
			m_Hero.Dispose();
			m_Hero = null;
			m_BaiXiaoShengCom.Dispose();
			m_BaiXiaoShengCom = null;
			m_BagBtn.Dispose();
			m_BagBtn = null;
			m_EntranceDoorCom.Dispose();
			m_EntranceDoorCom = null;
			m_SkillConfigCom.Dispose();
			m_SkillConfigCom = null;
			m_NeiGongCom.Dispose();
			m_NeiGongCom = null;
			m_BagCom.Dispose();
			m_BagCom = null;
			m_PrizeTip = null;
			m_GameOverCom.Dispose();
			m_GameOverCom = null;
			m_RestartCom.Dispose();
			m_RestartCom = null;
			m_SignInBtn.Dispose();
			m_SignInBtn = null;
			m_RankBtn.Dispose();
			m_RankBtn = null;
			m_CDKeyBtn.Dispose();
			m_CDKeyBtn = null;
			m_RankMask = null;
			m_RankCom.Dispose();
			m_RankCom = null;
			m_SignInCom.Dispose();
			m_SignInCom = null;
			m_GMCom.Dispose();
			m_GMCom = null;
			m_LogBtn.Dispose();
			m_LogBtn = null;
			m_ErrorTip = null;
			m_GMBtn.Dispose();
			m_GMBtn = null;
			m_ShowExpressADBtn.Dispose();
			m_ShowExpressADBtn = null;
			m_CloseExpressADBtn.Dispose();
			m_CloseExpressADBtn = null;
			m_CDKeyCom.Dispose();
			m_CDKeyCom = null;
			m_FCMBtn.Dispose();
			m_FCMBtn = null;
			m_FCMCom.Dispose();
			m_FCMCom = null;
			// Disposing the login wrapper also disposes its nested FUI_TapLoginBtn, as
			// FUI_LoginCom.Dispose does.
			m_LoginCom.Dispose();
			m_LoginCom = null;
			m_YinsiBg = null;
			m_YinsiList = null;
			m_YesBtn.Dispose();
			m_YesBtn = null;
			m_YinsiZhengce = null;
			m_TipText = null;
			m_VersionTipCom.Dispose();
			m_VersionTipCom = null;
			m_BlackListCom.Dispose();
			m_BlackListCom = null;
			m_ConfigBtn.Dispose();
			m_ConfigBtn = null;
			// Disposing the config wrapper releases its two FUI_SingleBtn wrappers as well.
			m_ConfigCom.Dispose();
			m_ConfigCom = null;
			// Transitions are cleared last, matching their last place in Awake.
			m_TipTween = null;
			m_JinHarmerTween = null;
			m_YinHarmerTween = null;
			m_ObstacleTween = null;
			m_WallTween = null;
			m_NavLineTween = null;
			m_RankTipTween = null;
			m_PrizeTween = null;
			m_ADBtnEffect = null;
			m_ResetADPosEffect = null;
		}

		public const string URL = "ui://hk794iywg88u4";
	}

}
