/*
 * Adds flat damage of three times WuXing when the weapon that granted the buff has equip type 0,
 * and lasts only until the current move ends. GenBuff, reached through the logic component's
 * ExcuteAction, creates or refreshes the BuffEntity. The buff component's Awake fills in that
 * entity's GetDamageAdd and ChuZhaoEnd for WJSSBattleInfoComponent to call.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ET
{
    [FriendClass(typeof(YYZBuffComponent))]
    public static class YYZBuffComponentSystem
    {
        public static int AddDamageFunc(this YYZBuffComponent self)
        {
            // Only the source weapon is checked here, not the weapon paired with it in the other
            // hand.
            if(self.buff.from.combo.equipConfig.EquipType != 0)
            {
                return 0;
            }
            var wx = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
            // WuXing is truncated to int before scaling, so a value of 40 adds 120.
            return ((int)wx) * 3;
        }
        public static  void ChuZhaoEnd(this YYZBuffComponent self,ChuZhaoInfoEntity info)
        {
            // The removal is queued and takes effect after the battle info component has run every
            // buff's ChuZhaoEnd.
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
        }
        
        public class AwakeSystem : AwakeSystem<YYZBuffComponent>
        {
            public override void Awake(YYZBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamageAdd = self.AddDamageFunc;
                self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YYZBuffComponent>
        {
         
            public override void Destroy(YYZBuffComponent self)
            {
                
            }
        }
    }

    [FriendClass(typeof(YYZLogicComponent))]
    public static class YYZLogicComponentSystem
    {
        public static void Excute(this YYZLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }
        public class AwakeSystem : AwakeSystem<YYZLogicComponent>
        {
            public override void Awake(YYZLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YYZLogicComponent>
        {
         
            public override void Destroy(YYZLogicComponent self)
            {
                
            }
        }
    }
}
