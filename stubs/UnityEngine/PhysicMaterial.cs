// Stand-in for Unity's PhysicMaterial (the engine can't run here): kept for the scripts to set and read.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public float bounciness;
        public float dynamicFriction = 0.6f;
    }
}
