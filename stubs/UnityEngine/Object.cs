// Stand-in for Unity's Object (the engine can't run here): names, destroying and copying, and a
// destroyed object comparing equal to null as in the engine.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int _nextId;

        internal readonly int _id = ++_nextId;
        internal bool _destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object _obj, float _delay = 0f)
        {
            EngineHost.ScheduleDestroy(_obj, _delay);
        }

        public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation, Transform _parent = null)
        {
            EngineHost._hold++;
            Dictionary<Object, Object> _map = new Dictionary<Object, Object>();
            GameObject _copy = Copy(_original, _map);
            foreach (KeyValuePair<Object, Object> _pair in _map)
            {
                if (_pair.Key is Component && !(_pair.Key is Transform))
                {
                    CopyFields(_pair.Key, _pair.Value, _map);
                }
            }
            _copy.name = _original.name + "(Clone)";
            _copy.transform.SetParent(_parent);
            _copy.transform.position = _position;
            _copy.transform.rotation = _rotation;
            EngineHost._hold--;
            EngineHost.Refresh();
            return _copy;
        }

        static GameObject Copy(GameObject _source, Dictionary<Object, Object> _map)
        {
            GameObject _copy = new GameObject(_source.name);
            _copy.tag = _source.tag;
            _copy.layer = _source.layer;
            _copy._activeSelf = _source._activeSelf;
            _copy.transform.localPosition = _source.transform.localPosition;
            _copy.transform.localRotation = _source.transform.localRotation;
            _copy.transform.localScale = _source.transform.localScale;
            _map[_source] = _copy;
            _map[_source.transform] = _copy.transform;
            foreach (Component _component in _source._components)
            {
                if (!(_component is Transform))
                {
                    _map[_component] = _copy.AddComponent(_component.GetType());
                }
            }
            for (int i = 0; i < _source.transform.childCount; i++)
            {
                Copy(_source.transform.GetChild(i).gameObject, _map).transform.SetParent(_copy.transform, false);
            }
            return _copy;
        }

        // Public fields stand for the serialized ones; references inside the copied tree point at the copies.
        static void CopyFields(Object _source, Object _copy, Dictionary<Object, Object> _map)
        {
            foreach (FieldInfo _field in _source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Values are copied as they stand, so a list or array field stays shared with the
                // source and private [SerializeField] fields are skipped; Unity serializes both
                // and gives the clone its own copies.
                object _value = _field.GetValue(_source);
                if (_value is Object _ref && _map.TryGetValue(_ref, out Object _mapped))
                {
                    _value = _mapped;
                }
                _field.SetValue(_copy, _value);
            }
        }

        public static bool operator ==(Object _a, Object _b)
        {
            bool _aNull = _a is null || _a._destroyed;
            bool _bNull = _b is null || _b._destroyed;
            if (_aNull || _bNull)
            {
                return _aNull && _bNull;
            }
            return ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b)
        {
            return !(_a == _b);
        }

        /// <summary>
        /// Compares references only, so a destroyed object does not Equals null here, although
        /// Unity's Equals treats it as null just as == does.
        /// </summary>
        public override bool Equals(object _other)
        {
            return ReferenceEquals(this, _other);
        }

        public override int GetHashCode()
        {
            return _id;
        }
    }
}
