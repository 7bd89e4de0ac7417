/*
 * A skill entity sits under an equip combo and gets its behavior from a logic component chosen by
 * the skill config. Awake looks up the config by the combo's skill ConfigId and adds the component
 * whose type name is in SkillLogicCom. That component's own Awake sets ExcuteAction, which
 * ExcuteSkill invokes. GenBuff gives the skill its single BuffEntity.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ET
{
    [ChildOf(typeof(WJSSEquipComboEntity))]
    [FriendClass(typeof(WJSSSkillEntity))]
    [FriendClass(typeof(BuffEntity))]
    [FriendClass(typeof(WJSSBattleInfoComponent))]
    public static class WJSSSkillEntitySystem
    {
        public static void ExcuteSkill(this WJSSSkillEntity self)
        {
            self.ExcuteAction?.Invoke();
        }
        public static BuffEntity GenBuff(this WJSSSkillEntity self)
        {
            self.buff = self.GetComponent<BuffEntity>();
            // A skill keeps one buff, and casting again only calls Refresh. Registering the same
            // entity twice would make the battle info component's Dictionary.Add throw.
            if(self.buff != null)
            {
                self.buff.Refresh?.Invoke();
                return self.buff;
            }
            else
            {
                self.buff = self.AddComponent<BuffEntity>();
                WJSSBattleInfoComponentSystem.AddBuff(WJSSBattleInfoComponent.Instance,self.buff);
                return self.buff;
            }
        }
        public class AwakeSystem : AwakeSystem<WJSSSkillEntity>
        {
            public override void Awake(WJSSSkillEntity self)
            {
                self.combo = self.GetParent<WJSSEquipComboEntity>();
                
                self.skill = WJSSSkillConfigCategory.Instance.Get(self.combo.data.skill.ConfigId);

                if(!string.IsNullOrEmpty(self.skill.SkillLogicCom))
                {
                    // The name is prefixed with the ET namespace, so a value such as
                    // YXJFLogicComponent resolves to ET.YXJFLogicComponent.
                    Type type = Game.EventSystem.GetType($"ET.{self.skill.SkillLogicCom}");
                    self.AddComponent(type);
                }
            }
        }
        public class DestroySystem : DestroyBeforeSystem<WJSSSkillEntity>
        {
           
            public override void Destroy(WJSSSkillEntity self)
            {
                
            }
        }
    }
}
