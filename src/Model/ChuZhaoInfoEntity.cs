namespace ET
{
    /// <summary>
    /// One strike of a weapon combo: the combo that struck and the damage it asked for.
    /// </summary>
    public class ChuZhaoInfoEntity : Entity
    {
        public WJSSEquipComboEntity combo;
        public int Damage;
    }
}
