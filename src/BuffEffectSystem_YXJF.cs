/*
 * Reduces the damage of incoming attacks, then expires after a number of hits. The logic
 * component's Excute is installed as the skill's ExcuteAction and calls GenBuff to create or
 * refresh the BuffEntity. The buff component's Awake hooks RequestHandle and Refresh into that
 * entity. WJSSBattleInfoComponent calls RequestHandle for each attack while the buff is in its
 * buffDict.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ET
{
    [FriendClass(typeof(YXJFBuffComponent))]
    public static class YXJFBuffComponentSystem
    {
        public static AttackDataRequest RequestHandle(this YXJFBuffComponent self, AttackDataRequest request)
        {
            // The floor comes from the damage before any reduction. With 100 damage and WuXing 50,
            // min is 20 and add is 3250 / 100 = 32, leaving 68. WuXing 200 would give add 130 and
            // a result of -30, which is raised to 20.
            var min = request.Damage / 5;
            var wx = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
            var add = ((int)wx) * 65 /100;
            request.Damage -= add;
            if(request.Damage < min)
            { 
                request.Damage = min;
            }
            // Refresh sets AddCount to 1, so after a refresh the third hit queues the buff for
            // removal (the fourth on a buff that was never refreshed).
            self.AddCount++;
            // RemoveBuff only queues the buff, so it keeps acting until the battle info
            // component's ChuZhaoEnd disposes it.
            if(self.AddCount > 3)
            {
                WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
            }
            return request;
        }
        public static void Refresh(this YXJFBuffComponent self)
        {
            self.AddCount = 1;
        }
        public class AwakeSystem : AwakeSystem<YXJFBuffComponent>
        {
            public override void Awake(YXJFBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.AttackHandleFunc = self.RequestHandle;
                self.buff.Refresh = self.Refresh;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YXJFBuffComponent>
        {
        }
    }

    [FriendClass(typeof(YXJFLogicComponent))]
    public static class YXJFLogicComponentSystem
    {
        public static void Excute(this YXJFLogicComponent self)
        {
            WJSSSkillEntitySystem.GenBuff(self.skill);
        }
        public class AwakeSystem : AwakeSystem<YXJFLogicComponent>
        {
            public override void Awake(YXJFLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }
        public class DestroySystem : DestroyBeforeSystem<YXJFLogicComponent>
        {
         
            public override void Destroy(YXJFLogicComponent self)
            {
               
            }
        }
    }
}
