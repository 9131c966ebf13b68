// Stand-in for Unity's Behaviour (the engine can't run here): a component that can be switched off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (this is MonoBehaviour _behaviour)
                {
                    EngineHost.Sync(_behaviour);
                }
            }
        }
    }
}
