// Stand-in for Unity's RenderSettings (the engine can't run here): the scene's fog colour and ambient light.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color fogColor;
        public static Color ambientLight;

        static RenderSettings()
        {
            Reset();
        }

        internal static void Reset()
        {
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
            ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
        }
    }
}
