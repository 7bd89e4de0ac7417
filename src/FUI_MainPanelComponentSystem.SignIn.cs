using System;
using System.Globalization;

namespace ET
{
    public static partial class FUI_MainPanelComponentSystem
    {
        /// <summary>
        /// Works out today's place in the sign-in cycle (one prize a day from FirstSignInDay; TodayPrizeNum is
        /// the index of today's prize) and wires the sign-in button and the list's close. A cycle that has run
        /// past its last prize starts again today.
        /// </summary>
        public static void InitSignIn(this FUI_MainPanelComponent self)
        {
            var first = DateTime.ParseExact(GameRecordComponent.Instance.GlobalRecord.FirstSignInDay, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            self.TodayPrizeNum = (DateTime.Now.Date - first.Date).Days;
            if (self.TodayPrizeNum >= SignInPrizeConfigCategory.Instance.GetAll().Count)
            {
                self.ResetSignInCache();
            }

            self.mainPanel.m_SignInBtn.self.onClick.Set(() => self.OpenSignInCom());
            self.mainPanel.m_SignInCom.self.onClick.Set(() => self.CloseSignInCom());
        }
    }
}
