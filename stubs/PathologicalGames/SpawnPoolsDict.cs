// Stand-in for PathologicalGames' SpawnPoolsDict: the pools by name, and the way to make one.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>
        /// Makes a GameObject named poolName + "Pool" carrying a SpawnPool and keeps it under the
        /// name; a later pool of the same name takes the entry.
        /// </summary>
        public SpawnPool Create(string poolName)
        {
            GameObject owner = new GameObject(poolName + "Pool");
            SpawnPool pool = owner.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }
    }
}
