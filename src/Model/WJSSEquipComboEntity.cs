namespace ET
{
    /// <summary>
    /// One hand of a combo slot: its equipment, its ZhaoShi skill (if any) and the strike in
    /// progress.
    /// </summary>
    public class WJSSEquipComboEntity : Entity
    {
        public EquipComboData data;
        public WJSSEquipConfig equipConfig;
        public WJSSSkillEntity skill;
        public bool isLeft;
        public ChuZhaoInfoEntity ChuZhaoInfo;
    }
}
