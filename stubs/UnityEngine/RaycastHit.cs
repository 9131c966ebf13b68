// Stand-in for Unity's RaycastHit (the engine can't run here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }
}
