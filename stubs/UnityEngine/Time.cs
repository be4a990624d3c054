// Part of the Unity engine stand-in (headless): Time — advances only with Engine.Frame (1/60 s a frame).
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;

        /// <summary>Scaled game time at the start of this frame.</summary>
        public static float time { get { return (float)(Engine.inFixedStep ? Engine.fixedTime : Engine.time); } }
        public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : Engine.FrameTime * s_TimeScale; } }
        public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get { return (float)Engine.unscaledTime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set
            {
                if (value < 0f) { Debug.LogError("Time.timeScale is out of range. The value cannot be less than 0."); return; }
                s_TimeScale = value;
            }
        }

        internal static void ResetState() { s_TimeScale = 1f; fixedDeltaTime = 0.02f; }
    }
}
