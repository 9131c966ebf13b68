// Stand-in for Unity's BoxCollider (the engine can't run here); rotation is left out.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 _scale = transform.lossyScale;
                Vector3 _size = Vector3.Scale(_scale, size);
                return new Bounds(transform.position + Vector3.Scale(_scale, center), new Vector3(Mathf.Abs(_size.x), Mathf.Abs(_size.y), Mathf.Abs(_size.z)));
            }
        }
    }
}
