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

        static string loadedLevel = "GameLobby";

        /// <summary>The scene the host loaded last (Host.LoadScene); the game starts in its lobby.</summary>
        public static string loadedLevelName
        {
            get { return loadedLevel; }
            internal set { loadedLevel = value; }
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

        /// <summary>No scene files are built into this player: loading one fails as Unity's does for a scene left out of the build.</summary>
        public static void LoadLevel(string name)
        {
            Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
        }

        /// <summary>
        /// Sends OnApplicationQuit to every active behaviour, saves the prefs as the player does on
        /// quit and asks the host to stop.
        /// </summary>
        public static void Quit()
        {
            if (Host.QuitRequested)
            {
                return;
            }
            Host.QuitRequested = true;
            Host.SendToAll("OnApplicationQuit", null, false);
            PlayerPrefs.Save();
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
