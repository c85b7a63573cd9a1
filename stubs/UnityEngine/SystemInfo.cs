// Stand-in for UnityEngine.SystemInfo and AudioListener: the device this runs on, and the
// master volume, kept.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return "PC"; }
        }

        public static string operatingSystem
        {
            get { return System.Environment.OSVersion.ToString(); }
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; }
    }
}
