// Stand-in for Unity's Collision (the engine can't run here): what a collision message says of the other side.
namespace UnityEngine
{
    public class Collision
    {
        public Collision(Collider _other)
        {
            collider = _other;
        }

        public Collider collider { get; }

        public Transform transform { get { return collider.transform; } }
    }
}
