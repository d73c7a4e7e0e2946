// Stand-in for UnityEngine.Application: the data folder, frame rate setting, quitting and opening addresses.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Raised by Quit after OnApplicationQuit has run on every object: the host ends on it.</summary>
        public static event Action quitting;

        public static bool isEditor => false;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>GAME_DATA_DIR, else a folder "data" under the working directory; created if missing, no trailing separator.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "data" : dir);
                Directory.CreateDirectory(dir);
                return Path.TrimEndingDirectorySeparator(dir);
            }
        }

        public static void Quit()
        {
            World.SendToAll("OnApplicationQuit");
            quitting?.Invoke();
        }

        /// <summary>Nothing is opened: the address is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}
