// Stand-in for the PathologicalGames pool manager (a Unity plug-in): named pools of prefab instances
// that are spawned, reused after despawn, and kept under the pool's group object.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        public SpawnPool Create(string poolName)
        {
            var pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
            pool.name = poolName;
            this[poolName] = pool;
            return pool;
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        /// <summary>
        /// Never read in this stub, so spawning is not capped, unlike PathologicalGames' pool
        /// manager, which limits a pool's instance count when this is set.
        /// </summary>
        public bool limitInstances;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        private readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

        public Transform group => transform;

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            prefabPools.Add(prefabPool);
            for (var i = 0; i < prefabPool.preloadAmount; i++)
            {
                prefabPool.despawned.Add(Instantiate(prefabPool.prefab, group));
            }
        }

        public bool IsSpawned(Transform instance) => prefabPools.Exists(p => p.spawned.Contains(instance));

        public void Despawn(Transform instance, Transform parent)
        {
            var pool = prefabPools.Find(p => p.spawned.Contains(instance));
            pool.spawned.Remove(instance);
            // Despawned instances above cullAbove are not kept.
            if (pool.cullDespawned && pool.despawned.Count >= pool.cullAbove)
            {
                // Culls at once and ignores cullDelay, unlike PathologicalGames' pool manager,
                // which culls surplus despawned instances later, after cullDelay seconds.
                DestroyImmediate(instance.gameObject);
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(parent);
            pool.despawned.Add(instance);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) => Spawn(prefabName, pos, rot, group);

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            var pool = prefabPools.Find(p => p.prefab.gameObject.name == prefabName);
            if (pool == null) return null;
            Transform instance;
            if (pool.despawned.Count > 0)
            {
                instance = pool.despawned[pool.despawned.Count - 1];
                pool.despawned.RemoveAt(pool.despawned.Count - 1);
            }
            else
            {
                instance = Instantiate(pool.prefab, parent);
            }
            instance.SetParent(parent);
            instance.gameObject.SetActive(true);
            pool.spawned.Add(instance);
            return instance;
        }

        /// <summary>A copy of the prefab's object tree (names only: the objects are blank).</summary>
        private static Transform Instantiate(Transform prefab, Transform parent)
        {
            var copy = new GameObject(prefab.gameObject.name).transform;
            foreach (var child in prefab.children)
            {
                Instantiate(child, copy);
            }
            copy.SetParent(parent);
            return copy;
        }
    }
}
