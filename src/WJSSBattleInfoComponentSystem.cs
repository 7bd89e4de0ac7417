/*
 * Keeps the battle's live buffs in buffDict keyed by entity Id, along with the moves recorded for
 * the fight and a queue of buffs waiting for removal. Damage queries sum the optional delegates
 * each buff filled in. RequestHandle passes an attack through every buff's handler in turn, and
 * ChuZhaoEnd notifies all buffs before disposing the queued ones. Awake must run first, since it
 * sets the shared Instance and creates all three collections. ResetCacheState returns everything
 * to empty between runs.
 */
using System.Collections.Generic;

namespace ET
{
    [FriendClass(typeof(WJSSBattleInfoComponent))]
    public static class WJSSBattleInfoComponentSystem
    {
        public static void AddChuZhao(this WJSSBattleInfoComponent self,ChuZhaoInfoEntity chuzhao)
        {
            self.ChuZhaoList.Add(chuzhao);
        }
        
        public static void ClearChuZhao(this WJSSBattleInfoComponent self)
        {
            self.ChuZhaoList.Clear();
        }

        public static void AddBuff(this WJSSBattleInfoComponent self,BuffEntity buff)
        {
            // Dictionary.Add throws on a repeated Id, which is why GenBuff refreshes an existing
            // buff instead of adding it again.
            self.buffDict.Add(buff.Id,buff);
        }
        public static void RemoveBuff(this WJSSBattleInfoComponent self,BuffEntity buff)
        {
            // Buffs call this from inside the loops below, which enumerate buffDict, and removing
            // an entry there would throw. So the buff is only queued, and a buff no longer held is
            // ignored.
            if(self.buffDict.ContainsKey(buff.Id))
            {
                self.RemoveList.Add(buff);
            }
           
        }
       
        public static void ClearBuff(this WJSSBattleInfoComponent self)
        {
            foreach(var entry in self.buffDict)
            {
               // Each buff is disposed before the dictionary and the removal queue are emptied, so
               // queued buffs are not disposed a second time later.
               entry.Value?.Dispose();
            }
            self.buffDict.Clear();
            self.RemoveList.Clear();
        }
        /// <summary>
        /// Each term is whatever the buff reports at this moment. Two buffs adding 32 and 120 give
        /// 152, and no buffs give 0.
        /// </summary>
        public static int GetDamageAddNum(this WJSSBattleInfoComponent self)
        {
            int damageAdd = 0;
            foreach(var entry in self.buffDict)
            {
                if(entry.Value.GetDamageAdd != null)
                {
                   damageAdd +=  entry.Value.GetDamageAdd();
                }
            }
            return damageAdd;
        }
         public static int GetDamagePctNum(this WJSSBattleInfoComponent self)
        {
            int damagePct = 0;
            foreach(var entry in self.buffDict)
            {
                if(entry.Value.GetDamagePct != null)
                {
                   damagePct +=  entry.Value.GetDamagePct();
                }
            }
            return damagePct;
        }

        /// <summary>
        /// Works like GetDamageAddNum, but each buff's CastGetDamageAdd is given the equipment
        /// config of the weapon being cast.
        /// </summary>
        public static int GetCastDamageAddNum(this WJSSBattleInfoComponent self,WJSSEquipConfig equip)
        {
            int damageAdd = 0;
            foreach(var entry in self.buffDict)
            {
                if(entry.Value.CastGetDamageAdd != null)
                {
                   damageAdd +=  entry.Value.CastGetDamageAdd(equip);
                }
            }
            return damageAdd;
        }
         public static int GetCastDamagePctNum(this WJSSBattleInfoComponent self,WJSSEquipConfig equip)
        {
            int damagePct = 0;
            foreach(var entry in self.buffDict)
            {
                if(entry.Value.CastGetDamagePct != null)
                {
                   damagePct +=  entry.Value.CastGetDamagePct(equip);
                }
            }
            return damagePct;
        }

        /// <summary>
        /// The request returned by one handler feeds the next. Once a handler marks it invalid,
        /// later buffs are skipped and the invalid request is returned.
        /// </summary>
        public static AttackDataRequest RequestHandle(this WJSSBattleInfoComponent self, AttackDataRequest request)
        {
            foreach(var entry in self.buffDict)
            {
                if(entry.Value.AttackHandleFunc != null)
                {
                    request =  entry.Value.AttackHandleFunc(request);
                    if(!request.isValid)
                    {
                        return request;
                    }
                }
            }
            return request;
        }

        public static void ChuZhaoEnd(this WJSSBattleInfoComponent self,ChuZhaoInfoEntity info)
        {
            foreach(var entry in self.buffDict)
            {
                entry.Value.ChuZhaoEnd?.Invoke(info);
            }
            // Removal runs only after every ChuZhaoEnd call, including those that queued their own
            // buff, has finished enumerating buffDict.
            for(var i = 0; i < self.RemoveList.Count; i ++)
            {
                self.buffDict.Remove(self.RemoveList[i].Id);
                self.RemoveList[i].Dispose();
            }
            self.RemoveList.Clear();
        }
        public static void TurnOver(this WJSSBattleInfoComponent self)
        {
            foreach(var entry in self.buffDict)
            {
                entry.Value.TurnOverAction?.Invoke();
            }
        }
        public static void ResetCacheState(this WJSSBattleInfoComponent self)
        {
            WJSSHeroCardComponent.Instance.CastWeaponIndex = 0;
            self.ClearChuZhao();
            self.ClearBuff();
        }
        public class AwakeSystem : AwakeSystem<WJSSBattleInfoComponent>
        {
            public override void Awake(WJSSBattleInfoComponent self)
            {
                WJSSBattleInfoComponent.Instance = self;
                self.ChuZhaoList = new List<ChuZhaoInfoEntity>();
                self.buffDict = new Dictionary<long, BuffEntity>();
                self.RemoveList = new List<BuffEntity>();
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSBattleInfoComponent>
        {
           
            public override void Destroy(WJSSBattleInfoComponent self)
            {
                
            }
        }
    }
}
