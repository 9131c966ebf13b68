// Stand-in for Unity's QueryTriggerInteraction (the engine can't run here).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide,
    }
}
