/*
 * Holds one PathologicalGames SpawnPool, reached through a static Instance field.
 */
using PathologicalGames;

namespace ET
{
    public class GlobalPrefabPoolManagerComponent : Entity
    {
        public static GlobalPrefabPoolManagerComponent Instance;

        public SpawnPool GameUnitPool;
    }
}
