// Stand-in for UnityEngine.QualitySettings: the player's quality levels, with the chosen one kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static readonly string[] levels = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 3;

        public static string[] names
        {
            get { return (string[])levels.Clone(); }
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }
}
