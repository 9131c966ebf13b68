// Stand-in for Unity's ForceMode (the engine can't run here).
namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange,
    }
}
