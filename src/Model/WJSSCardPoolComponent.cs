/*
 * Shared card pool: a static Instance, a list of WJSSBlockCardEntity, and two integers, InitCount
 * and AddOffset.
 */
using System.Collections.Generic;

namespace ET
{
    public class WJSSCardPoolComponent : Entity
    {
        public static WJSSCardPoolComponent Instance;
        public List<WJSSBlockCardEntity> MonsterPool;
        public int InitCount;
        public int AddOffset;
    }
}
