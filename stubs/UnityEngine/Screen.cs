// Stand-in for the Unity engine's Screen: the device's screen size, which the host may set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 960;
    }
}
