// Stands in for Unity's Application: platform, data folder, frame rate and opening links.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static string dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

        public static bool isEditor
        {
            get { return platform == RuntimePlatform.OSXEditor; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(dataPath).FullName; }
        }

        public static void OpenURL(string url)
        {
            // Only prints the link, whereas Unity opens it.
            Console.WriteLine("OpenURL " + url);
        }
    }
}
