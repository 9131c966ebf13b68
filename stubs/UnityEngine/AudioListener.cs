// Stand-in for Unity's AudioListener (the engine can't run here): the master volume.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1;
    }
}
