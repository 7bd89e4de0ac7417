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
        /// The strikes of the current battle in order; emptied when the battle ends.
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
        /// Hooks for the start and end of a strike; nothing sets or raises them.
        /// </summary>
        public Action ChuZhaoStartAction;
        public Action ChuZhaoEndAction;
    }
}
