// Stand-in for the Unity engine: Time (fixed 1/30 s frames scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Core.time; } }
        public static float deltaTime { get { return Core.deltaTime; } }
        public static int frameCount { get { return Core.frame; } }
        public static float timeScale { get { return Core.timeScale; } set { Core.timeScale = value < 0 ? 0 : value; } }
        public static float realtimeSinceStartup { get { return (float)Core.realTime; } }
        public static float timeSinceLevelLoad { get { return (float)Core.levelTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }
}
