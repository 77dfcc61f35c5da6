// Stands in for Unity's Screen: the size the host sets and the sleep setting.
namespace UnityEngine
{
    public static class Screen
    {
        internal const int DefaultWidth = 1080, DefaultHeight = 1920;

        public static int width { get; internal set; } = DefaultWidth;

        public static int height { get; internal set; } = DefaultHeight;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
