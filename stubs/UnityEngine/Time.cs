// Stand-in for UnityEngine.Time: game time that only Host.Step advances.
namespace UnityEngine
{
    public static class Time
    {
        static float timeScaleValue = 1f;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup { get; private set; }

        public static float timeScale
        {
            get { return timeScaleValue; }
            set { timeScaleValue = value; }
        }

        internal static void Advance(float seconds)
        {
            frameCount++;
            // Unity caps deltaTime at Time.maximumDeltaTime, but this stub passes any step through
            // whole.
            deltaTime = seconds * timeScaleValue;
            time += deltaTime;
            realtimeSinceStartup += seconds;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
            realtimeSinceStartup = 0f;
            timeScaleValue = 1f;
        }
    }
}
