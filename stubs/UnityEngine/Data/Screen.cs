// Stand-in for UnityEngine.Screen: a fixed 1920×1080 landscape screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
