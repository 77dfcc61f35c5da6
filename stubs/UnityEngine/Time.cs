// Stands in for Unity's Time: the frame's delta time, capped.
namespace UnityEngine
{
    public static class Time
    {
        internal const float DefaultMaximumDeltaTime = 1 / 3f;

        public static float deltaTime { get; internal set; }

        public static float maximumDeltaTime { get; set; } = DefaultMaximumDeltaTime;
    }
}
