// Stand-in for Unity's MonoBehaviour (the engine can't run here): a script with messages and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _onEnabled;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator _routine)
        {
            // The coroutine starts even on an inactive object, which Unity refuses, and runs to
            // its first yield at once.
            Coroutine _coroutine = new Coroutine(this, _routine);
            EngineHost._coroutines.Add(_coroutine);
            EngineHost.Advance(_coroutine);
            return _coroutine;
        }

        public void StopCoroutine(Coroutine _coroutine)
        {
            if (_coroutine != null)
            {
                _coroutine._done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine _coroutine in EngineHost._coroutines)
            {
                if (_coroutine._owner == this)
                {
                    _coroutine._done = true;
                }
            }
        }
    }
}
