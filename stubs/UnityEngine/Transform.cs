// Stand-in for Unity's Transform (the engine can't run here): the hierarchy, and local and world placement.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Find looks only at direct children by exact name, unlike Unity, which also accepts a slash
    /// path through descendants. lossyScale is internal here, not public as in Unity. Every
    /// SetParent, including a set of parent, also calls EngineHost.Refresh.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> _children = new List<Transform>();
        Transform _parent;
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;

        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public int childCount { get { return _children.Count; } }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return _parent is null ? _localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _localPosition); }
            set
            {
                if (_parent is null)
                {
                    _localPosition = value;
                }
                else
                {
                    Vector3 _scale = _parent.lossyScale;
                    Vector3 _local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                    _localPosition = new Vector3(_local.x / _scale.x, _local.y / _scale.y, _local.z / _scale.z);
                }
            }
        }

        public Quaternion rotation
        {
            get { return _parent is null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        internal Vector3 lossyScale
        {
            get { return _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public void SetParent(Transform _newParent, bool _worldPositionStays = true)
        {
            Vector3 _worldPosition = position;
            Quaternion _worldRotation = rotation;
            if (!(_parent is null))
            {
                _parent._children.Remove(this);
            }
            _parent = _newParent;
            if (!(_newParent is null))
            {
                _newParent._children.Add(this);
            }
            if (_worldPositionStays)
            {
                position = _worldPosition;
                rotation = _worldRotation;
            }
            EngineHost.Refresh();
        }

        public Transform GetChild(int _index)
        {
            return _children[_index];
        }

        public Transform Find(string _childName)
        {
            foreach (Transform _child in _children)
            {
                if (_child.name == _childName)
                {
                    return _child;
                }
            }
            return null;
        }
    }
}
