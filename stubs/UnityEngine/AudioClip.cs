// Stand-in for Unity's AudioClip (the engine can't run here): a named clip with no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
