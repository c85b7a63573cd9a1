// Stand-in for UnityEngine.Application: a player on this machine, online, not the editor.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH when set, else a folder in the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".videopoker");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string loadedLevelName
        {
            get { return "Main"; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        /// <summary>There is no browser or store here: the address is logged.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>Saves the prefs as the player does on quit and asks the host to stop.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        English,
        Spanish,
        French,
        German,
        Italian,
        Portuguese,
        Unknown
    }
}
