// Stand-in for Unity's CapsuleCollider (the engine can't run here): an upright capsule as its box.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        public override Bounds bounds
        {
            get
            {
                Vector3 _scale = transform.lossyScale;
                Vector3 _size = Vector3.Scale(_scale, new Vector3(radius * 2, height > radius * 2 ? height : radius * 2, radius * 2));
                return new Bounds(transform.position + Vector3.Scale(_scale, center), _size);
            }
        }
    }
}
