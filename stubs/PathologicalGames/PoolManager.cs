// Stand-in for PathologicalGames' PoolManager: the static home of the spawn pools.
namespace PathologicalGames
{
    public static class PoolManager
    {
        static readonly SpawnPoolsDict pools = new SpawnPoolsDict();

        public static SpawnPoolsDict Pools
        {
            get { return pools; }
        }
    }
}
