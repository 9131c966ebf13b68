// Stand-in for Unity's UnityEngine.Audio namespace (the engine can't run here), which OptionsMenu names.
namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
