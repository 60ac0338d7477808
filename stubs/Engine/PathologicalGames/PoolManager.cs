// Stand-in for Path-o-logical Games' PoolManager plug-in: the pools by name, each created on first use.
namespace PathologicalGames
{
    using System.Collections.Generic;
    using UnityEngine;

    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>The live pools by name. Asking for a pool that does not exist yet creates it (the game's pools
    /// are set up in scenes that are not here); ContainsKey answers for the pools created so far.</summary>
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> _pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool pool;
                if (_pools.TryGetValue(key, out pool) && pool != null) return pool;
                return Create(key);
            }
        }

        public bool ContainsKey(string key)
        {
            SpawnPool pool;
            return _pools.TryGetValue(key, out pool) && pool != null;
        }

        private SpawnPool Create(string poolName)
        {
            var group = new GameObject(poolName + "Pool");
            Object.DontDestroyOnLoad(group);
            var pool = group.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            _pools[poolName] = pool;
            return pool;
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool current;
            if (pool.poolName != null && _pools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool))
            {
                _pools.Remove(pool.poolName);
            }
        }
    }
}
