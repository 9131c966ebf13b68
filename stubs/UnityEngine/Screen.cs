// Stand-in for Unity's Screen (the engine can't run here): the window's size and mode.
namespace UnityEngine
{
    public static class Screen
    {
        static Screen()
        {
            Reset();
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, true);
        }

        public static int width { get; private set; }

        public static int height { get; private set; }

        public static bool fullScreen { get; set; }

        public static void SetResolution(int _width, int _height, bool _fullscreen)
        {
            width = _width;
            height = _height;
            fullScreen = _fullscreen;
        }
    }
}
