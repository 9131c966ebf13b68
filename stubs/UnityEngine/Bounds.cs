// Stand-in for Unity's Bounds (the engine can't run here): an axis-aligned box.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 _center, Vector3 _size)
        {
            center = _center;
            extents = _size / 2;
        }

        public Vector3 min { get { return center - extents; } }

        public Vector3 max { get { return center + extents; } }
    }
}
