/*
 * Builds one pool of game prefabs from the prefab config table and spawns and returns instances
 * through it. Awake stores the static Instance and builds the pool, so spawning needs Awake to
 * have run first.
 */
using PathologicalGames;
using UnityEngine;

namespace ET
{
    public static class GlobalPrefabPoolManagerComponentSystem
    {
        public static void InitPrefabPool(this GlobalPrefabPoolManagerComponent self)
        {
            self.GameUnitPool = PoolManager.Pools.Create("GameUnit");
            // The pool object is kept across scene loads.
            Object.DontDestroyOnLoad(self.GameUnitPool);
            foreach (var configRow in PrefabPoolConfigCategory.Instance.GetAll())
            {
                var config = configRow.Value;

                // Each row's prefab is loaded by its full path and pooled by its transform.
                var prefab = XAssetLoader.LoadAsset<GameObject>(config.PrefabFullPath).transform;
                var prefabPool = new PrefabPool(prefab);
                // Each prefab preloads its configured amount; despawned copies above CullAbove are
                // culled with a cull delay of 30, and the instance count is not capped.
                prefabPool.preloadAmount = config.PreloadAmount;
                prefabPool.cullDespawned = true;
                prefabPool.cullAbove = config.CullAbove;
                prefabPool.cullDelay = 30;
                prefabPool.limitInstances = false;
                self.GameUnitPool.CreatePrefabPool(prefabPool);
            }
        }

        public static void ShowStarGetEffect(this GlobalPrefabPoolManagerComponent self, string prefab, Vector3 pos)
        {
        }

        public static void DespawnGamePrefab(this GlobalPrefabPoolManagerComponent self, Transform prefab)
        {
            // Null arguments or an instance this pool did not spawn are ignored; valid ones go
            // back under the pool's group transform.
            if (self != null && self.GameUnitPool != null && prefab != null && self.GameUnitPool.IsSpawned(prefab))
            {
                self.GameUnitPool.Despawn(prefab, self.GameUnitPool.group);
            }
        }

        public static Transform SpawnGamePrefab(this GlobalPrefabPoolManagerComponent self, string prefabName, Vector3 pos, Quaternion rot, Transform parent = null)
        {
            // A null parent spawns without one.
            if (parent != null)
            {
                return self.GameUnitPool.Spawn(prefabName, pos, rot, parent);
            }

            return self.GameUnitPool.Spawn(prefabName, pos, rot);
        }

        public class AwakeSystem : AwakeSystem<GlobalPrefabPoolManagerComponent>
        {
            public override void Awake(GlobalPrefabPoolManagerComponent self)
            {
                GlobalPrefabPoolManagerComponent.Instance = self;
                self.InitPrefabPool();
            }
        }

        public class DestroySystem : DestroyBeforeSystem<GlobalPrefabPoolManagerComponent>
        {
            public override void Destroy(GlobalPrefabPoolManagerComponent self)
            {
            }
        }
    }
}
