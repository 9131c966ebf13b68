// Stand-in for Unity's Collider (the engine can't run here): an axis-aligned box for Physics.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        PhysicMaterial _material;

        public bool enabled = true;
        public bool isTrigger;

        public PhysicMaterial material
        {
            get { return _material ?? (_material = new PhysicMaterial()); }
            set { _material = value; }
        }

        public abstract Bounds bounds { get; }

        /// <summary>
        /// The nearest rigidbody on this object or above it, which the collider moves with.
        /// </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    Rigidbody _body = t.GetComponent<Rigidbody>();
                    if (!(_body is null))
                    {
                        return _body;
                    }
                }
                return null;
            }
        }
    }
}
