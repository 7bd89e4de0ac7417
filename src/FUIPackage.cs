namespace ET
{
    /// <summary>
    /// These are const, so assemblies using them copy the strings in at build time and must be
    /// rebuilt when one changes.
    /// </summary>
    public static class FUIPackage
    {
        public const string MainPanelPack = "MainPanelPack";
        /// <summary>
        /// Each constant is named MainPanelPack_ plus the item name, and its value ends with that
        /// same item name: MainPanelPack_DamageTipCom addresses the DamageTipCom item. A new item
        /// should follow the same form.
        /// </summary>
        public const string MainPanelPack_DamageTipCom = "ui://MainPanelPack/DamageTipCom";
        public const string MainPanelPack_VersionTipCom = "ui://MainPanelPack/VersionTipCom";
        public const string MainPanelPack_MainPanelConfigCom = "ui://MainPanelPack/MainPanelConfigCom";
        public const string MainPanelPack_BagCom = "ui://MainPanelPack/BagCom";
        public const string MainPanelPack_BagItem = "ui://MainPanelPack/BagItem";
        public const string MainPanelPack_NormalPrizeBtn = "ui://MainPanelPack/NormalPrizeBtn";
        public const string MainPanelPack_ADPrizeBtn = "ui://MainPanelPack/ADPrizeBtn";
        public const string MainPanelPack_BaiXiaoShengCom = "ui://MainPanelPack/BaiXiaoShengCom";
        public const string MainPanelPack_RecordItem = "ui://MainPanelPack/RecordItem";
        public const string MainPanelPack_BloodPro = "ui://MainPanelPack/BloodPro";
        public const string MainPanelPack_HeroCard = "ui://MainPanelPack/HeroCard";
        public const string MainPanelPack_MonsterCard = "ui://MainPanelPack/MonsterCard";
        public const string MainPanelPack_MainWaveCom = "ui://MainPanelPack/MainWaveCom";
        public const string MainPanelPack_CDKeyCom = "ui://MainPanelPack/CDKeyCom";
        public const string MainPanelPack_SingleBtn = "ui://MainPanelPack/SingleBtn";
        public const string MainPanelPack_MainPanel = "ui://MainPanelPack/MainPanel";
        public const string MainPanelPack_QuestionCom = "ui://MainPanelPack/QuestionCom";
        public const string MainPanelPack_HFYinsiTextCom = "ui://MainPanelPack/HFYinsiTextCom";
        public const string MainPanelPack_GameOverCom = "ui://MainPanelPack/GameOverCom";
        public const string MainPanelPack_ExpPro = "ui://MainPanelPack/ExpPro";
        public const string MainPanelPack_GameDegreeBtn = "ui://MainPanelPack/GameDegreeBtn";
        public const string MainPanelPack_GameNanDu = "ui://MainPanelPack/GameNanDu";
        public const string MainPanelPack_FCMCom = "ui://MainPanelPack/FCMCom";
        public const string MainPanelPack_CastDragCom = "ui://MainPanelPack/CastDragCom";
        public const string MainPanelPack_BlackListCom = "ui://MainPanelPack/BlackListCom";
        public const string MainPanelPack_EntranceDoorCom = "ui://MainPanelPack/EntranceDoorCom";
        public const string MainPanelPack_EntranceBtn = "ui://MainPanelPack/EntranceBtn";
        public const string MainPanelPack_TapLoginBtn = "ui://MainPanelPack/TapLoginBtn";
        public const string MainPanelPack_MainPanelGMCom = "ui://MainPanelPack/MainPanelGMCom";
        public const string MainPanelPack_SingleSelectBtn = "ui://MainPanelPack/SingleSelectBtn";
        public const string MainPanelPack_CDKeyPrizeCom = "ui://MainPanelPack/CDKeyPrizeCom";
        public const string MainPanelPack_NeiGongCom = "ui://MainPanelPack/NeiGongCom";
        public const string MainPanelPack_NeiGongItem = "ui://MainPanelPack/NeiGongItem";
        public const string MainPanelPack_SignInCom = "ui://MainPanelPack/SignInCom";
        public const string MainPanelPack_SignInPrizeItem = "ui://MainPanelPack/SignInPrizeItem";
        public const string MainPanelPack_SignInBtn = "ui://MainPanelPack/SignInBtn";
        public const string MainPanelPack_SignInADPrizeBtn = "ui://MainPanelPack/SignInADPrizeBtn";
        /// <summary>
        /// The underscores belong to the item names themselves: MatCountPop_item, MatCountPop_popup
        /// and MatCountPop are three separate items, each with its own URL.
        /// </summary>
        public const string MainPanelPack_MatCountPop_item = "ui://MainPanelPack/MatCountPop_item";
        public const string MainPanelPack_MatCountPop_popup = "ui://MainPanelPack/MatCountPop_popup";
        public const string MainPanelPack_MatCountPop = "ui://MainPanelPack/MatCountPop";
        public const string MainPanelPack_LoginCom = "ui://MainPanelPack/LoginCom";
        public const string MainPanelPack_DragCom = "ui://MainPanelPack/DragCom";
        public const string MainPanelPack_BXSBtn = "ui://MainPanelPack/BXSBtn";
        public const string MainPanelPack_RankCom = "ui://MainPanelPack/RankCom";
        public const string MainPanelPack_LevelRankItem = "ui://MainPanelPack/LevelRankItem";
        public const string MainPanelPack_MainPanelMultSelectBtn = "ui://MainPanelPack/MainPanelMultSelectBtn";
        public const string MainPanelPack_WeaponAttackLeftItem = "ui://MainPanelPack/WeaponAttackLeftItem";
        public const string MainPanelPack_WeaponAttackRightItem = "ui://MainPanelPack/WeaponAttackRightItem";
        public const string MainPanelPack_SkillConfigCom = "ui://MainPanelPack/SkillConfigCom";
        public const string MainPanelPack_ComboItem = "ui://MainPanelPack/ComboItem";
        public const string MainPanelPack_ListItemBtn = "ui://MainPanelPack/ListItemBtn";
        public const string MainPanelPack_DropPad = "ui://MainPanelPack/DropPad";
        public const string MainPanelPack_RankListItem = "ui://MainPanelPack/RankListItem";
        public const string MainPanelPack_RankSelectBtn = "ui://MainPanelPack/RankSelectBtn";
    }
}
