// Stand-in for UnityEngine.Time (Unity engine): time moves by a fixed step each frame, so runs repeat exactly.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The fixed length of one frame of the stand-in's loop, in seconds.</summary>
        public const float FrameStep = 1f / 30f;

        public static float timeScale = 1f;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return unscaledTime; }
        }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = FrameStep;
            unscaledTime += FrameStep;
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
