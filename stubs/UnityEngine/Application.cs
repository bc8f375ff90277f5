// Stand-in for the Unity engine: UnityEngine.Application, Screen, Resolution and QualitySettings (only what the game calls).
// persistentDataPath and streamingAssetsPath are folders of this machine; the environment variables
// UNITY_PERSISTENT_DATA_PATH and UNITY_STREAMING_ASSETS_PATH point them elsewhere (read at each call).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Dorvevan");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "StreamingAssets") : path;
            }
        }

        /// <summary>
        /// Fixed in this stub, whereas Unity returns the version from the player settings.
        /// </summary>
        public static string version => "1.0";

        /// <summary>
        /// Always true in this stub, whereas in Unity it is false outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }
    }

    public static class Screen
    {
        public static int height { get; private set; } = 1080;

        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// One fixed 1920x1080 entry in this stub, whereas Unity lists the display's supported
        /// modes.
        /// </summary>
        public static Resolution[] resolutions => new[] { new Resolution { width = 1920, height = 1080 } };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
