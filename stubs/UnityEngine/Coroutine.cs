// Stand-in for Unity's Coroutine (the engine can't run here): a running routine and what it waits on.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour _owner;
        internal readonly IEnumerator _routine;
        internal object _wait;
        internal int _frame;
        internal int _step;
        internal float _resumeAt;
        internal bool _done;

        internal Coroutine(MonoBehaviour _ownerBehaviour, IEnumerator _enumerator)
        {
            _owner = _ownerBehaviour;
            _routine = _enumerator;
        }
    }
}
