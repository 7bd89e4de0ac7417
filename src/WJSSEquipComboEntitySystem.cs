/*
 * Sets up and drives one hand of a combo. Either Awake fills data and equipConfig through
 * BindEquip. BindSkill swaps the hand's skill and spends its material, StartCombo opens a strike
 * and fires the skill, and Attack adds the weapon's damage to a request.
 */
namespace ET
{
    [FriendOf(typeof(WJSSEquipComboEntity))]
    public static class WJSSEquipComboEntitySystem
    {
        public class AwakeEquipSystem : AwakeSystem<WJSSEquipComboEntity, int>
        {
            public override void Awake(WJSSEquipComboEntity self, int equipId)
            {
                self.data = new EquipComboData() { equipId = equipId };
                self.BindEquip(equipId);
            }
        }

        /// <summary>
        /// Only the presence of data.skill is checked here; the skill entity is created as a child,
        /// and the saved data is already in place.
        /// </summary>
        public class AwakeDataSystem : AwakeSystem<WJSSEquipComboEntity, EquipComboData>
        {
            public override void Awake(WJSSEquipComboEntity self, EquipComboData data)
            {
                self.data = data;
                self.BindEquip(data.equipId);
                if (data.skill != null)
                {
                    self.skill = self.AddChild<WJSSSkillEntity>();
                }
            }
        }

        public static void BindEquip(this WJSSEquipComboEntity self, int equipId)
        {
            self.data.equipId = equipId;
            self.equipConfig = WJSSEquipConfigCategory.Instance.Get(equipId);
        }

        /// <summary>
        /// Puts one ZhaoShi of the bag on this hand; the one it held is dropped.
        /// </summary>
        public static void BindSkill(this WJSSEquipComboEntity self, int skillId)
        {
            // The material is spent before the swap; the previous skill entity is disposed, and
            // the new skill always starts at level 1.
            WJSSBagComponentSystem.CostZhaoShiMat(WJSSBagComponent.Instance, skillId, 1);
            self.skill?.Dispose();
            self.data.skill = new SkillData() { ConfigId = skillId, level = 1 };
            self.skill = self.AddChild<WJSSSkillEntity>();
        }

        /// <summary>
        /// A strike of this hand begins: its tip shows and its skill fires.
        /// </summary>
        public static ChuZhaoInfoEntity StartCombo(this WJSSEquipComboEntity self)
        {
            // Each strike makes a new ChuZhaoInfoEntity child and keeps it in the field; with no
            // skill, the tip still shows.
            self.ChuZhaoInfo = self.AddChild<ChuZhaoInfoEntity>();
            WJSSHeroCardComponentSystem.ShowWeaponTip(WJSSHeroCardComponent.Instance, self);
            self.skill?.ExcuteSkill();
            return self.ChuZhaoInfo;
        }

        public static AttackDataRequest Attack(this WJSSEquipComboEntity self, AttackDataRequest request)
        {
            // Adds in place and returns the same request, so passing one request through several
            // hands sums them: Damage 10 plus an equip Damage of 5 gives 15.
            request.Damage += self.equipConfig.Damage;
            return request;
        }
    }
}
