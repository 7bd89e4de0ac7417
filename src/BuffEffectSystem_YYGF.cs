/*
 * Adds flat damage equal to 1.3 times GenGu while both weapons of a pair have equip type 1, and
 * lasts until the current move ends. The logic component's Excute is installed as the skill's
 * ExcuteAction and creates or refreshes the BuffEntity through GenBuff. The buff component's Awake
 * wires AddDamageFunc and ChuZhaoEnd into that entity, and WJSSBattleInfoComponent sums and calls
 * them.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ET
{
    [FriendClass(typeof(YYGFBuffComponent))]
    public static class YYGFBuffComponentSystem
    {
        public static int AddDamageFunc(this YYGFBuffComponent self)
        {
            // The source weapon is checked first, and any other type adds nothing.
            if(self.buff.from.combo.equipConfig.EquipType != 1)
            {
                return 0;
            }
            // LeftWeaponComList and RightWeaponComList are paired by index, so the combo's
            // position in its own hand's list picks the weapon in the other hand. The source combo
            // must be in that list.
            bool isLeft = self.buff.from.combo.isLeft;
            if(isLeft)
            {
                int index =   WJSSHeroCardComponent.Instance.LeftWeaponComList.IndexOf(self.buff.from.combo);
                var otherEquip = WJSSHeroCardComponent.Instance.RightWeaponComList[index];
                if(otherEquip.equipConfig.EquipType != 1)
                {
                    return 0;
                }
            }
            else
            {
                int index = WJSSHeroCardComponent.Instance.RightWeaponComList.IndexOf(self.buff.from.combo);
                var otherEquip = WJSSHeroCardComponent.Instance.LeftWeaponComList[index];
                if(otherEquip.equipConfig.EquipType != 1)
                {
                    return 0;
                }
            }
            // Integer math truncates, so GenGu 25 gives 325 / 10 = 32 extra damage.
            var gg = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu];
            return ((int)gg) * 13 /10;
        }
        public static  void ChuZhaoEnd(this YYGFBuffComponent self,ChuZhaoInfoEntity info)
        {
            // The removal is only queued; the buff is disposed once the battle info component's
            // ChuZhaoEnd has called every buff.
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
        }
        
        public class AwakeSystem : AwakeSystem<YYGFBuffComponent>
        {
            public override void Awake(YYGFBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YYGFBuffComponent>
        {
         
            public override void Destroy(YYGFBuffComponent self)
            {
                
            }
        }
    }

    [FriendClass(typeof(YYGFLogicComponent))]
    public static class YYGFLogicComponentSystem
    {
        public static void Excute(this YYGFLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }
        public class AwakeSystem : AwakeSystem<YYGFLogicComponent>
        {
            public override void Awake(YYGFLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YYGFLogicComponent>
        {
         
            public override void Destroy(YYGFLogicComponent self)
            {
                
            }
        }
    }
}
