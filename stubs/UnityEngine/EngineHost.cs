// Stand-in for the Unity engine's player loop (the engine can't run here). The example and the tests
// build a scene with new GameObject(...), then Step or StepSeconds its frames, and Clear it between runs.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;
        const float Epsilon = 0.0001f;

        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(System.Type, string), MethodInfo> _methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal static bool _started;
        internal static int _hold;
        static int _steps;

        /// <summary>
        /// Runs whole frames: Awake/OnEnable of what became active, Start, the physics steps that are due,
        /// Update, coroutines, LateUpdate, end-of-frame coroutines, then the destroys that are due.
        /// </summary>
        public static void Step(int _frames = 1)
        {
            for (int f = 0; f < _frames; f++)
            {
                Frame();
            }
        }

        public static void StepSeconds(float _seconds)
        {
            Step((int)System.Math.Round(_seconds / FrameTime));
        }

        /// <summary>
        /// Takes a built object out of the scene so that it serves only as a prefab for Instantiate.
        /// </summary>
        public static void MakeAsset(GameObject _prefab)
        {
            _objects.Remove(_prefab);
            foreach (Component _component in _prefab._components)
            {
                if (_component is MonoBehaviour _behaviour)
                {
                    _behaviours.Remove(_behaviour);
                }
            }
            for (int i = 0; i < _prefab.transform.childCount; i++)
            {
                MakeAsset(_prefab.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Empties the scene (OnDestroy to each script that woke, as an unloaded scene gives) and puts the clock, input, saved prefs and engine settings back to a fresh start.
        /// </summary>
        public static void Clear()
        {
            foreach (MonoBehaviour _behaviour in _behaviours.ToArray())
            {
                // Only OnDestroy is sent here; when a scene unloads, Unity also calls OnDisable on
                // each enabled script first.
                if (_behaviour._awoken && !_behaviour._destroyed)
                {
                    Call(_behaviour, "OnDestroy", null);
                }
            }
            foreach (GameObject _object in _objects)
            {
                _object._destroyed = true;
                _object._components.ForEach(_component => _component._destroyed = true);
            }
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _destroys.Clear();
            _started = false;
            _hold = 0;
            _steps = 0;
            Time.frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Physics.Reset();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            Screen.Reset();
            QualitySettings.Reset();
            RenderSettings.Reset();
            SceneManager.Reset();
            Rewired.ReInput.Reset();
            Random.Reset();
        }

        static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts exactly FrameTime, so Time.deltaTime in Update never varies,
            // unlike the engine, whose frame length follows real time.
            Time.deltaTime = FrameTime;
            Time.time = Time.frameCount * FrameTime;
            _started = true;
            Refresh();
            foreach (MonoBehaviour _behaviour in _behaviours.ToArray())
            {
                if (Ready(_behaviour) && !_behaviour._started)
                {
                    _behaviour._started = true;
                    Call(_behaviour, "Start", null);
                }
            }
            while ((_steps + 1) * Time.fixedDeltaTime <= Time.time + Epsilon)
            {
                _steps++;
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                Physics.Simulate();
                Resume(_routine => _routine._wait is WaitForFixedUpdate && _routine._step < _steps);
            }
            Time.deltaTime = FrameTime;
            SendAll("Update");
            Resume(_routine => _routine._wait is WaitForSeconds ? Time.time + Epsilon >= _routine._resumeAt
                : _routine._wait is Coroutine _inner ? _inner._done
                : !(_routine._wait is WaitForFixedUpdate || _routine._wait is WaitForEndOfFrame) && _routine._frame < Time.frameCount);
            SendAll("LateUpdate");
            Resume(_routine => _routine._wait is WaitForEndOfFrame);
            // Due destroys are carried out only here, after the end-of-frame coroutines; Unity
            // destroys after the update loop but before rendering, so before WaitForEndOfFrame
            // resumes.
            foreach (KeyValuePair<Object, float> _pending in _destroys.ToArray())
            {
                if (_pending.Value <= Time.time + Epsilon)
                {
                    _destroys.Remove(_pending);
                    DestroyNow(_pending.Key);
                }
            }
            _coroutines.RemoveAll(_routine => _routine._done);
        }

        static bool Ready(MonoBehaviour _behaviour)
        {
            return !_behaviour._destroyed && _behaviour._awoken && _behaviour.enabled && _behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake and OnEnable for a script that is live once the scene runs, OnDisable for one that stopped being live.
        /// </summary>
        internal static void Sync(MonoBehaviour _behaviour)
        {
            bool _live = !_behaviour._destroyed && _behaviour.gameObject.activeInHierarchy;
            if (_live && _started && _hold == 0)
            {
                if (!_behaviour._awoken)
                {
                    _behaviour._awoken = true;
                    Call(_behaviour, "Awake", null);
                }
                if (_behaviour.enabled && !_behaviour._onEnabled)
                {
                    _behaviour._onEnabled = true;
                    Call(_behaviour, "OnEnable", null);
                }
            }
            if ((!_live || !_behaviour.enabled) && _behaviour._onEnabled)
            {
                _behaviour._onEnabled = false;
                Call(_behaviour, "OnDisable", null);
            }
        }

        internal static void Refresh()
        {
            foreach (MonoBehaviour _behaviour in _behaviours.ToArray())
            {
                Sync(_behaviour);
            }
            foreach (Coroutine _routine in _coroutines)
            {
                if (_routine._owner._destroyed || !_routine._owner.gameObject.activeInHierarchy)
                {
                    _routine._done = true;
                }
            }
        }

        internal static void Advance(Coroutine _routine)
        {
            if (_routine._done || !_routine._routine.MoveNext())
            {
                _routine._done = true;
                return;
            }
            _routine._wait = _routine._routine.Current;
            _routine._frame = Time.frameCount;
            _routine._step = _steps;
            if (_routine._wait is WaitForSeconds _seconds)
            {
                _routine._resumeAt = Time.time + _seconds._seconds;
            }
        }

        static void Resume(System.Predicate<Coroutine> _due)
        {
            foreach (Coroutine _routine in _coroutines.ToArray())
            {
                if (!_routine._done && _due(_routine))
                {
                    Advance(_routine);
                }
            }
        }

        internal static void ScheduleDestroy(Object _target, float _delay)
        {
            _destroys.Add(new KeyValuePair<Object, float>(_target, Time.time + _delay));
        }

        static void DestroyNow(Object _target)
        {
            if (_target is null || _target._destroyed)
            {
                return;
            }
            if (_target is GameObject _object)
            {
                for (int i = _object.transform.childCount - 1; i >= 0; i--)
                {
                    DestroyNow(_object.transform.GetChild(i).gameObject);
                }
                foreach (Component _component in _object._components.ToArray())
                {
                    if (!(_component is Transform))
                    {
                        DestroyNow(_component);
                    }
                }
                _object._destroyed = true;
                _object.transform._destroyed = true;
                _object.transform.SetParent(null, false);
                _objects.Remove(_object);
            }
            else if (_target is Component _component)
            {
                _component._destroyed = true;
                _component.gameObject._components.Remove(_component);
                if (_component is MonoBehaviour _behaviour)
                {
                    Sync(_behaviour);
                    _behaviour.StopAllCoroutines();
                    _behaviours.Remove(_behaviour);
                    if (_behaviour._awoken)
                    {
                        Call(_behaviour, "OnDestroy", null);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the message on every script of the object, whatever its access, with the argument when it takes one.
        /// </summary>
        internal static void Send(GameObject _target, string _message, object _argument)
        {
            foreach (Component _component in _target._components.ToArray())
            {
                if (_component is MonoBehaviour _behaviour && !_behaviour._destroyed)
                {
                    Call(_behaviour, _message, _argument);
                }
            }
        }

        static void SendAll(string _message)
        {
            foreach (MonoBehaviour _behaviour in _behaviours.ToArray())
            {
                if (Ready(_behaviour) && _behaviour._started)
                {
                    Call(_behaviour, _message, null);
                }
            }
        }

        static void Call(MonoBehaviour _behaviour, string _message, object _argument)
        {
            System.Type _type = _behaviour.GetType();
            if (!_methods.TryGetValue((_type, _message), out MethodInfo _method))
            {
                for (System.Type t = _type; _method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo _candidate in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        if (_candidate.Name == _message && _candidate.GetParameters().Length <= 1)
                        {
                            _method = _candidate;
                        }
                    }
                }
                _methods[(_type, _message)] = _method;
            }
            if (_method != null)
            {
                object[] _arguments = _method.GetParameters().Length == 0 ? null : new object[] { _argument };
                // DoNotWrapExceptions lets a script's exception leave Step and end the frame
                // there, whereas Unity logs it and carries on with the other scripts.
                _method.Invoke(_behaviour, BindingFlags.DoNotWrapExceptions, null, _arguments, null);
            }
        }

        internal static List<T> Live<T>() where T : Component
        {
            List<T> _found = new List<T>();
            foreach (GameObject _object in _objects)
            {
                if (_object.activeInHierarchy)
                {
                    foreach (Component _component in _object._components)
                    {
                        if (_component is T _match && !_component._destroyed)
                        {
                            _found.Add(_match);
                        }
                    }
                }
            }
            return _found;
        }
    }
}
