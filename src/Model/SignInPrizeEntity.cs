using FairyGUI;

namespace ET
{
    /// <summary>One day of the sign-in prize list: its normal and ad claim buttons; logic in SignInPrizeEntitySystem.</summary>
    public class SignInPrizeEntity : Entity
    {
        public SignInPrizeConfig config;
        public GComponent com;
        public GButton normalBtn;
        public Controller normalCtrl;
        public GButton ADBtn;
        public Controller ADCtrl;
    }
}
