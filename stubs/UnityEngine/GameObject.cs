// Stand-in for Unity's GameObject (the engine can't run here): name, tag, layer, active flag and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        string _name;

        /// <summary>
        /// Any string is taken here; Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is kept here, whereas Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer;

        public GameObject(string _objectName = "New Game Object")
        {
            _name = _objectName;
            transform = (Transform)AddComponent(typeof(Transform));
            EngineHost._objects.Add(this);
        }

        public override string name { get { return _name; } set { _name = value; } }

        public Transform transform { get; }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !_destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool _value)
        {
            if (_activeSelf != _value)
            {
                _activeSelf = _value;
                EngineHost.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type _type)
        {
            Component _component = (Component)Activator.CreateInstance(_type);
            _component._gameObject = this;
            _components.Add(_component);
            if (_component is MonoBehaviour _behaviour)
            {
                EngineHost._behaviours.Add(_behaviour);
                EngineHost.Sync(_behaviour);
            }
            return _component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component _component in _components)
            {
                if (_component is T _found && !_component._destroyed)
                {
                    return _found;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> _found = new List<T>();
            Collect(_found, false);
            return _found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] _found = GetComponentsInChildren<T>();
            return _found.Length > 0 ? _found[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> _found = new List<T>();
            Collect(_found, true);
            return _found.ToArray();
        }

        void Collect<T>(List<T> _found, bool _children) where T : Component
        {
            if (_children && !activeInHierarchy)
            {
                return;
            }
            foreach (Component _component in _components)
            {
                if (_component is T _match && !_component._destroyed)
                {
                    _found.Add(_match);
                }
            }
            for (int i = 0; _children && i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Collect(_found, true);
            }
        }
    }
}
