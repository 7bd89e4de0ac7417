/*
 * Drives the main menu panel: its Awake sets the static Instance and mainPanel, which the other
 * methods rely on, so it must run first. Awake also binds the panel's buttons, stacks the UI
 * camera onto the main URP camera, checks the client's major version and picks the login or main
 * screen. Sign-in prizes pair pooled list items with SignInPrizeEntity children kept in
 * XBCQPrizeList, so CloseSignInCom undoes what OpenSignInCom built. Redemption codes are checked
 * against the saved history and then the PrizeKeysConfig table, while CheckKey looks a code up in
 * the LeanCloud CDKey class instead. Results are reported through ShowRedTip.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using LeanCloud;
using LeanCloud.Storage;
using System;
using UnityEngine.Rendering.Universal;

namespace ET
{
    public static partial class FUI_MainPanelComponentSystem
    {
        public static void InitYinsiCom(this FUI_MainPanelComponent self)
        {
            // Only the first child of m_YinsiList is used; it is wrapped as the text component and
            // filled with the full text of the yinsi TextAsset loaded from Resources.
            var item = self.mainPanel.m_YinsiList.GetChildAt(0);
            var yinsiCom = FUI_HFYinsiTextCom.Create(self.ZoneScene(), item);

            var yinsiText = Resources.Load<TextAsset>("yinsi").text;
            yinsiCom.m_n0.text = yinsiText;

            // The yes button switches m_YinsiCtrl back to page 0.
            self.mainPanel.m_YesBtn.self.onClick.Set(() => self.mainPanel.m_YinsiCtrl.selectedIndex = 0);
        }

        /// <summary>
        /// Restarts the sign-in cycle: today's prize count goes to zero, the first sign-in day
        /// becomes now in yyyy-MM-dd HH:mm:ss form, both claimed-prize id lists are emptied and the
        /// global record file is rewritten at once.
        /// </summary>
        public static void ResetSignInCache(this FUI_MainPanelComponent self)
        {
            self.TodayPrizeNum = 0;
            GameRecordComponent.Instance.GlobalRecord.FirstSignInDay = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            GameRecordComponent.Instance.GlobalRecord.SignInPrizeId.Clear();
            GameRecordComponent.Instance.GlobalRecord.ADSignInPrizeId.Clear();
            GameRecordComponent.Instance.SaveGlobalRecord();
        }

        public static void OpenSignInCom(this FUI_MainPanelComponent self)
        {
            // Closes an earlier opening (items back to the pool, prize entities disposed), so
            // calling this twice does not double the list.
            self.CloseSignInCom();
            // Prize ids are taken as consecutive from 1001: with 7 config rows the loop visits
            // 1001 to 1007, so a row whose id falls outside that range is not shown.
            var prizeAll = SignInPrizeConfigCategory.Instance.GetAll();

            for (var i = 1001; i <= 1000 + prizeAll.Count; i++)
            {
                var item = self.mainPanel.m_SignInCom.m_PrizeList.AddItemFromPool();
                // Each pooled item gets its own SignInPrizeEntity child built from the item and
                // the prize id; keeping it in XBCQPrizeList is what lets CloseSignInCom dispose it
                // later.
                var prize = self.AddChild<SignInPrizeEntity, GObject, int>(item, i, false);

                self.XBCQPrizeList.Add(prize);
            }

            // Page 1 of m_SignInCtrl shows the sign-in panel; CloseSignInCom sets it back to 0.
            self.mainPanel.m_SignInCtrl.selectedIndex = 1;
        }

        public static void CloseSignInCom(this FUI_MainPanelComponent self)
        {
            // Items go back to the pool before their entities are disposed; null entries are
            // skipped, and the list is cleared so the next opening starts empty.
            self.mainPanel.m_SignInCom.m_PrizeList.RemoveChildrenToPool();
            for (var i = 0; i < self.XBCQPrizeList.Count; i++)
            {
                self.XBCQPrizeList[i]?.Dispose();
            }

            self.XBCQPrizeList.Clear();
            self.mainPanel.m_SignInCtrl.selectedIndex = 0;
        }

        /// <summary>
        /// Compares only the major part of the version strings: config 2.0.1 against app 1.9.3
        /// gives 2 &gt; 1 and shows the install tip, while 1.5.0 against 1.2.0 gives 1 &gt; 1 false
        /// and hides it.
        /// </summary>
        public static void ForceCheckVersion(this FUI_MainPanelComponent self)
        {
            try
            {
                // The quit button is bound before any parsing, so it is ready even when the tip is
                // shown from the catch block.
                self.mainPanel.m_VersionTipCom.m_QuitBtn.self.onClick.Set(() => Application.Quit());
                var cfg = CommonConfigCategory.Instance.Get(1001);
                var remove = int.Parse(cfg.Version.Split('.')[0]);
                var local = int.Parse(Application.version.Split('.')[0]);

                if (remove > local)
                {
                    Log.Error(remove + ">" + local + "Client Need Install !!!!!!!!!!!!!!!!!!!!");
                    self.mainPanel.m_VersionErrorTipCtrl.selectedIndex = 1;
                }
                else
                {
                    self.mainPanel.m_VersionErrorTipCtrl.selectedIndex = 0;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a major version part that int.Parse cannot read, is
                // treated like an outdated client and shows the same tip.
                Log.Error("Client Need Install !!!!!!!!!!!!!!!!!!!!");
                self.mainPanel.m_VersionErrorTipCtrl.selectedIndex = 1;
            }
        }

        /// <summary>
        /// Handles the CD key confirm button: a code already in the saved history only gets a red
        /// tip, otherwise it is matched against the local key table. The input box is cleared and
        /// the key page closed in both cases.
        /// </summary>
        public static void ReadKey(this FUI_MainPanelComponent self)
        {
            var key = self.mainPanel.m_CDKeyCom.m_CDKey.text;

            var h = GameRecordComponent.Instance.ReadCDKey();
            if (h.history.Contains(key))
            {
                self.ShowRedTip("已兑换");
            }
            else
            {
                self.CheckLocalKey(key);
            }

            self.mainPanel.m_CDKeyCom.m_CDKey.text = string.Empty;
            self.mainPanel.m_CDKeyComCtrl.selectedIndex = 0;
        }

        /// <summary>
        /// Scans the PrizeKeysConfig rows for an exact, case-sensitive match; the first match is
        /// appended to the history file and saved, and the method returns, so duplicate rows still
        /// add the code once. No match leaves the history untouched.
        /// </summary>
        public static void CheckLocalKey(this FUI_MainPanelComponent self, string key)
        {
            var allKeys = PrizeKeysConfigCategory.Instance.GetAll();

            foreach (var (_, value) in allKeys)
            {
                if (value.Key == key)
                {
                    var h = GameRecordComponent.Instance.ReadCDKey();
                    h.history.Add(key);
                    GameRecordComponent.Instance.SaveCDKey(h);
                    self.ShowRedTip("兑换成功");
                    return;
                }
            }

            self.ShowRedTip("兑换码不存在");
        }

        /// <summary>
        /// Looks the code up in the LeanCloud CDKey class by its KeyCode field and uses only the
        /// first row. The row's KeyFunClassName names a type in the ET namespace, and adding that
        /// type as a component to Game.Scene is what applies the code.
        /// </summary>
        public static async ETTask CheckKey(this FUI_MainPanelComponent self, string key)
        {
            var query = new LCQuery<LCObject>("CDKey");
            query.WhereEqualTo("KeyCode", key);
            var items = await query.First();
            if (items == null)
            {
                self.ShowRedTip("兑换码不存在");
                return;
            }

            var className = "ET." + items["KeyFunClassName"].ToString();
            try
            {
                var infoType = Game.EventSystem.GetType(className);

                Game.Scene.AddComponent(infoType);
                // The code enters the history only after AddComponent has succeeded; any exception
                // from the type lookup or AddComponent lands in the catch, which logs the class
                // name and leaves the history unchanged.
                var h = GameRecordComponent.Instance.ReadCDKey();
                h.history.Add(key);
                GameRecordComponent.Instance.SaveCDKey(h);
            }
            catch (Exception)
            {
                Log.Debug("key class:" + className);
                self.ShowRedTip("兑换码错误");
            }
        }

        public static void InitMapList(this FUI_MainPanelComponent self)
        {
        }

        public static void ShowMainPanel(this FUI_MainPanelComponent self, bool isShow = true)
        {
            self.mainPanel.Visible = isShow;
        }

        /// <summary>
        /// Stopping the tween first makes a tip shown while another is still playing restart from
        /// its beginning; the message is wrapped in a FairyGUI UBB color tag to draw it red.
        /// </summary>
        public static void ShowRedTip(this FUI_MainPanelComponent self, string msg)
        {
            self.mainPanel.m_TipTween.Stop();
            self.mainPanel.m_TipText.text = "[color=#FF0000]" + msg + "[/color]";
            self.mainPanel.m_TipTween.Play();
        }

        /// <summary>
        /// Runs when TodayLeftADCount changes, but acts only while the main panel component exists,
        /// since Instance is set in Awake.
        /// </summary>
        [NumericWatcherAttribute(NumericType.TodayLeftADCount)]
        public class NumericWatcher_TodayLeftADCount : INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                if (FUI_MainPanelComponent.Instance != null)
                {
                    GameRecordComponent.Instance.LeftADCountDesc();
                }
            }
        }

        public class AwakeSystem : AwakeSystem<FUI_MainPanelComponent, FUI_MainPanel>
        {
            /// <summary>
            /// Instance is set first because the watcher and other systems reach the panel through
            /// it. numCom is fetched, not added, so the NumericComponent must already be on
            /// Game.Scene, as GameRecordComponent.InitNumCom does.
            /// </summary>
            public override void Awake(FUI_MainPanelComponent self, FUI_MainPanel mainPanel)
            {
                FUI_MainPanelComponent.Instance = self;
                self.XBCQPrizeList = new List<SignInPrizeEntity>();
                self.numCom = Game.Scene.GetComponent<NumericComponent>();

                mainPanel.MakeFullScreen();
                self.mainPanel = mainPanel;
                // Sorting order 10 puts this panel above FairyGUI objects with a lower order.
                mainPanel.self.sortingOrder = 10;

                //渲染UI
                var cameraData =  FairyGUI.StageCamera.main.GetUniversalAdditionalCameraData(); 
                // The FairyGUI stage camera becomes a URP overlay camera on the main camera's
                // stack, so the UI is drawn over the main camera's output.
                cameraData.renderType = CameraRenderType.Overlay;
                var mainCameraData = Camera.main.GetUniversalAdditionalCameraData();
                mainCameraData.cameraStack.Add(FairyGUI.StageCamera.main);

                // The resource download panel and its package are removed only while that panel is
                // still registered with FUIManager_MonoOnly.
                if (FUIManager_MonoOnly.AllMonoFUIs.ContainsKey("FUI_ResDownloadPanel"))
                {
                    FUIManager_MonoOnly.RemoveUI("FUI_ResDownloadPanel");
                    FUIEntry.RemovePackage_MonoOnly("ResDownloadPack");
                }

                self.mainPanel.m_ConfigCom.m_Mask.onClick.Set(() => self.mainPanel.m_ConfigCtrl.selectedIndex = 0);
                self.mainPanel.m_ConfigCom.m_QuitBtn.self.onClick.Set(() => Application.Quit());
                self.mainPanel.m_ConfigBtn.self.onClick.Set(() => self.mainPanel.m_ConfigCtrl.selectedIndex = 1);
                self.mainPanel.m_CDKeyBtn.self.onClick.Set(() => self.mainPanel.m_CDKeyComCtrl.selectedIndex = 1);
                self.mainPanel.m_FCMBtn.self.onClick.Set(() => self.mainPanel.m_FCMCom.Visible = true);
                self.mainPanel.m_FCMCom.m_YesBtn.self.onClick.Set(() => self.mainPanel.m_FCMCom.Visible = false);
                self.mainPanel.m_LogBtn.self.onClick.Set(() => GlobalComponent.Instance.ShowLog());
                // Toggles m_GMBtnCtrl between pages 0 and 1: 1 - 0 gives 1, 1 - 1 gives 0.
                self.mainPanel.m_GMBtn.self.onClick.Set(() => self.mainPanel.m_GMBtnCtrl.selectedIndex = 1 - self.mainPanel.m_GMBtnCtrl.selectedIndex);
                self.mainPanel.m_ShowExpressADBtn.self.onClick.Set(() => CSJADComponent.Instance.ShowBannerAd());
                self.mainPanel.m_CloseExpressADBtn.self.onClick.Set(() => CSJADComponent.Instance.CloseBannerAd());
                // Runs during Awake, so an outdated client gets the version tip before the login
                // or main screen is chosen.
                self.ForceCheckVersion();

                Log.Debug("进入dev状态:" + TestComponent.Instance.IsPCEditorMode);
                // Editor mode and a finished Tap login both go to main process page 2; editor mode
                // always gets the GM state, a logged-in player only when
                // GlobalGMComponent.isGMState is set. Otherwise the login page stays and a cached
                // Tap login is checked in the background.
                if (TestComponent.Instance.IsPCEditorMode)
                {
                    self.mainPanel.m_MainProcessCtrl.selectedIndex = 2;
                    self.mainPanel.m_GMStateCtrl.selectedIndex = 1;
                }
                else if (TapSDKComponent.Instance.LoginSuccess)
                {
                    self.mainPanel.m_MainProcessCtrl.selectedIndex = 2;
                    if (GlobalGMComponent.isGMState)
                    {
                        self.mainPanel.m_GMStateCtrl.selectedIndex = 1;
                    }
                }
                else //未登录
                {
                    TapSDKComponent.Instance.CheckHasTapLoginCache().Coroutine();

                    self.mainPanel.m_LoginCom.m_LoginBtn.self.onClick.Set(() => { TapSDKComponent.Instance.Login().Coroutine(); });
                }

                //无价值兑换
                self.mainPanel.m_CDKeyCom.m_CancelBtn.self.onClick.Set(() => { self.mainPanel.m_CDKeyComCtrl.selectedIndex = 0; });
                self.mainPanel.m_CDKeyCom.m_YesBtn.self.onClick.Set(() => { self.ReadKey(); });
                // Cancel clears the typed code and switches m_CDKeyComCtrl back to page 0.
                self.mainPanel.m_CDKeyCom.m_CancelBtn.self.onClick.Set((() =>
                {
                    self.mainPanel.m_CDKeyCom.m_CDKey.text = String.Empty;
                    self.mainPanel.m_CDKeyComCtrl.selectedIndex = 0;
                }));
                
                //init yinsi
                self.InitYinsiCom();
                
                //签到
                self.InitSignIn();
            }
        }

        public class DestroySystem : DestroySystem<FUI_MainPanelComponent>
        {
            public override void Destroy(FUI_MainPanelComponent self)
            {
                // Disposes the panel together with the component; the null check covers a
                // component whose mainPanel was never assigned.
                self.mainPanel?.Dispose();
            }
        }
    }
}
