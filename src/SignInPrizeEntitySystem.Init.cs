namespace ET
{
    public static partial class SignInPrizeEntitySystem
    {
        /// <summary>
        /// Shows the prize and the state of both buttons (GetStateCtrl 0 = can be claimed, 1 = not yet open,
        /// 2 = claimed): prizes up to today's (TodayPrizeNum) are open. An open button claims on click.
        /// </summary>
        public static void Init(this SignInPrizeEntity self)
        {
            var record = GameRecordComponent.Instance.GlobalRecord;
            var open = self.config.Id - 1001 <= FUI_MainPanelComponent.Instance.TodayPrizeNum;
            self.normalBtn.title = self.ADBtn.title = self.ToMatDesc(self.config.MatIdArr, self.config.MatCountArr);
            self.normalCtrl.selectedIndex = record.SignInPrizeId.Contains(self.config.Id) ? 2 : open ? 0 : 1;
            self.ADCtrl.selectedIndex = record.ADSignInPrizeId.Contains(self.config.Id) ? 2 : open ? 0 : 1;
            self.normalBtn.touchable = self.normalCtrl.selectedIndex == 0;
            self.ADBtn.touchable = self.ADCtrl.selectedIndex == 0;
            self.normalBtn.onClick.Set(() => self.Normal_Get());
            self.ADBtn.onClick.Set(() => self.AD_Get());
        }
    }
}
