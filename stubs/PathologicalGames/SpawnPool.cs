// Stand-in for PathologicalGames' SpawnPool: a named pool; nothing here spawns from it.
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        /// <summary>Whether spawned instances stay where they are instead of moving under the pool.</summary>
        public bool dontReparent;
    }
}
