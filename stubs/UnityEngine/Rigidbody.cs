// Stand-in for Unity's Rigidbody (the engine can't run here): a body that Physics moves each step.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal Vector3 _velocityChange;

        public Vector3 velocity;
        public float drag;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>
        /// The change is applied at the next physics step, as in the engine.
        /// </summary>
        public void AddForce(Vector3 _force, ForceMode _mode = ForceMode.Force)
        {
            if (_mode == ForceMode.Force)
            {
                _velocityChange += _force / mass * Time.fixedDeltaTime;
            }
            else if (_mode == ForceMode.Acceleration)
            {
                _velocityChange += _force * Time.fixedDeltaTime;
            }
            else if (_mode == ForceMode.Impulse)
            {
                _velocityChange += _force / mass;
            }
            else
            {
                _velocityChange += _force;
            }
        }

        /// <summary>
        /// Pushes the body away from the position, with the full force at its centre falling to nothing at the radius.
        /// </summary>
        public void AddExplosionForce(float _force, Vector3 _position, float _radius, float _upwardsModifier, ForceMode _mode)
        {
            Vector3 _away = transform.position - _position + Vector3.down * _upwardsModifier;
            float _distance = _away.magnitude;
            if (_distance < _radius)
            {
                AddForce(_away.normalized * (_force * (1 - _distance / _radius)), _mode);
            }
        }
    }
}
