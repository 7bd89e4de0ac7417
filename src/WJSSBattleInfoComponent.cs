using System;
using System.Collections.Generic;

namespace ET
{
    public class WJSSBattleInfoComponent : Entity
    {
        /// <summary>
        /// Single shared battle state reached through this static field.
        /// </summary>
        public static WJSSBattleInfoComponent Instance;
        
        /// <summary>
        /// 出招列表，出完一个removeat(0)
        /// </summary>
        public List<ChuZhaoInfoEntity> ChuZhaoList;

        /// <summary>
        /// Live buffs keyed by a long id, so each id holds at most one buff.
        /// </summary>
        public Dictionary<long, BuffEntity> buffDict;

        /// <summary>
        /// Buffs gathered here are removed from buffDict after the pass over it, since a dictionary
        /// cannot change while it is enumerated.
        /// </summary>
        public List<BuffEntity> RemoveList;
        /// <summary>
        /// Hooks raised around each attack taken from the head of ChuZhaoList.
        /// </summary>
        public Action ChuZhaoStartAction;
        public Action ChuZhaoEndAction;
    }
}
