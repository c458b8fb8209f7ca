// Stand-in for the Unity engine's Time: game time, 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount;

        public static float deltaTime
        {
            get { return 1f / 60; }
        }

        public static float time
        {
            get { return frameCount * deltaTime; }
        }
    }
}
