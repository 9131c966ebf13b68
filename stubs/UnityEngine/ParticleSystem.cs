// Stand-in for Unity's ParticleSystem (the engine can't run here): no particles, only whether it emits.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        internal bool _emitting = true;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem _system;

            internal EmissionModule(ParticleSystem _owner)
            {
                _system = _owner;
            }

            public bool enabled
            {
                get { return _system._emitting; }
                set { _system._emitting = value; }
            }
        }
    }
}
