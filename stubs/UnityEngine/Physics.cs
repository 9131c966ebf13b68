// Stand-in for Unity's Physics (the engine can't run here): bodies fall and move each step and stop on
// solid colliders, boxes that start or stop touching get trigger or collision messages, and rays hit boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        const float Skin = 0.0001f;
        const float Contact = 0.01f;

        static HashSet<(Collider, Collider)> _contacts = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity;

        static Physics()
        {
            Reset();
        }

        internal static void Reset()
        {
            _contacts.Clear();
            gravity = new Vector3(0, -9.81f, 0);
        }

        public static bool Raycast(Vector3 _origin, Vector3 _direction, out RaycastHit _hitInfo, float _maxDistance, int _layerMask, QueryTriggerInteraction _queryTriggerInteraction)
        {
            _hitInfo = new RaycastHit();
            Vector3 _dir = _direction.normalized;
            bool _hit = false;
            foreach (Collider _collider in EngineHost.Live<Collider>())
            {
                if (!_collider.enabled || (_layerMask & (1 << _collider.gameObject.layer)) == 0
                    || (_collider.isTrigger && _queryTriggerInteraction == QueryTriggerInteraction.Ignore))
                {
                    continue;
                }
                // Every collider is hit as its axis-aligned bounds, so a capsule or a rotated box
                // gives hits where Unity's actual shape would miss.
                Bounds _box = _collider.bounds;
                float _enter = float.NegativeInfinity;
                float _exit = float.PositiveInfinity;
                Vector3 _normal = Vector3.zero;
                for (int a = 0; a < 3; a++)
                {
                    if (Mathf.Abs(_dir[a]) < 1e-7f)
                    {
                        if (_origin[a] < _box.min[a] || _origin[a] > _box.max[a])
                        {
                            _enter = float.PositiveInfinity;
                        }
                        continue;
                    }
                    float _near = ((_dir[a] > 0 ? _box.min[a] : _box.max[a]) - _origin[a]) / _dir[a];
                    float _far = ((_dir[a] > 0 ? _box.max[a] : _box.min[a]) - _origin[a]) / _dir[a];
                    if (_near > _enter)
                    {
                        _enter = _near;
                        _normal = Vector3.zero;
                        _normal[a] = _dir[a] > 0 ? -1 : 1;
                    }
                    _exit = _far < _exit ? _far : _exit;
                }
                // A ray that starts inside a box does not hit it.
                if (_enter >= 0 && _enter <= _exit && _enter <= _maxDistance && (!_hit || _enter < _hitInfo.distance))
                {
                    _hit = true;
                    _hitInfo = new RaycastHit { collider = _collider, point = _origin + _dir * _enter, normal = _normal, distance = _enter };
                }
            }
            return _hit;
        }

        internal static void Simulate()
        {
            float _dt = Time.fixedDeltaTime;
            foreach (Rigidbody _body in EngineHost.Live<Rigidbody>())
            {
                if (_body.isKinematic)
                {
                    _body._velocityChange = Vector3.zero;
                    continue;
                }
                // Only linear motion is simulated: contact stops movement along the axis hit, with
                // no bounciness, friction or rotation, which Unity's physics applies.
                _body.velocity += _body._velocityChange;
                _body._velocityChange = Vector3.zero;
                if (_body.useGravity)
                {
                    _body.velocity += gravity * _dt;
                }
                _body.velocity = _body.velocity * (1 / (1 + _body.drag * _dt));
                Move(_body, _body.velocity * _dt);
            }
            UpdateContacts();
        }

        /// <summary>
        /// Pushes the body out of the solid colliders it already overlaps, the shortest way, then moves it one
        /// axis at a time and puts it back against the face of any solid collider that the move crossed.
        /// </summary>
        static void Move(Rigidbody _body, Vector3 _delta)
        {
            List<Collider> _own = new List<Collider>();
            List<Collider> _others = new List<Collider>();
            foreach (Collider _collider in EngineHost.Live<Collider>())
            {
                if (_collider.enabled && !_collider.isTrigger)
                {
                    (_collider.attachedRigidbody == _body ? _own : _others).Add(_collider);
                }
            }
            foreach (Collider _mine in _own)
            {
                foreach (Collider _other in _others)
                {
                    PushOut(_body, _mine.bounds, _other.bounds);
                }
            }
            for (int a = 0; a < 3; a++)
            {
                if (_delta[a] == 0)
                {
                    continue;
                }
                Vector3 _step = Vector3.zero;
                _step[a] = _delta[a];
                _body.transform.position += _step;
                float _fix = 0;
                foreach (Collider _mine in _own)
                {
                    foreach (Collider _other in _others)
                    {
                        Bounds _m = _mine.bounds;
                        Bounds _o = _other.bounds;
                        if (Touching(_m, _o, -Skin))
                        {
                            float _push = _delta[a] > 0 ? _o.min[a] - _m.max[a] : _o.max[a] - _m.min[a];
                            _fix = Mathf.Abs(_push) > Mathf.Abs(_fix) && Mathf.Abs(_push) <= Mathf.Abs(_delta[a]) + Skin ? _push : _fix;
                        }
                    }
                }
                if (_fix != 0)
                {
                    _step[a] = _fix;
                    _body.transform.position += _step;
                    Vector3 _velocity = _body.velocity;
                    _velocity[a] = 0;
                    _body.velocity = _velocity;
                }
            }
        }

        static void PushOut(Rigidbody _body, Bounds _mine, Bounds _other)
        {
            if (!Touching(_mine, _other, -Skin))
            {
                return;
            }
            Vector3 _out = Vector3.zero;
            float _least = float.PositiveInfinity;
            for (int a = 0; a < 3; a++)
            {
                float _up = _other.max[a] - _mine.min[a];
                float _down = _other.min[a] - _mine.max[a];
                float _push = _up < -_down ? _up : _down;
                if (Mathf.Abs(_push) < _least)
                {
                    _least = Mathf.Abs(_push);
                    _out = Vector3.zero;
                    _out[a] = _push;
                }
            }
            _body.transform.position += _out;
        }

        static bool Touching(Bounds _a, Bounds _b, float _margin)
        {
            for (int a = 0; a < 3; a++)
            {
                if (_a.min[a] > _b.max[a] + _margin || _a.max[a] < _b.min[a] - _margin)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Pairs with a rigidbody on at least one side that start or stop touching get OnTriggerEnter/Exit
        /// when either is a trigger, else OnCollisionEnter/Exit, on both objects. A pair that ends because
        /// one side was switched off or destroyed ends silently, as in the engine.
        /// </summary>
        static void UpdateContacts()
        {
            List<Collider> _colliders = EngineHost.Live<Collider>().FindAll(_collider => _collider.enabled);
            HashSet<(Collider, Collider)> _now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < _colliders.Count; i++)
            {
                for (int j = i + 1; j < _colliders.Count; j++)
                {
                    Collider _a = _colliders[i]._id < _colliders[j]._id ? _colliders[i] : _colliders[j];
                    Collider _b = _a == _colliders[i] ? _colliders[j] : _colliders[i];
                    Rigidbody _bodyA = _a.attachedRigidbody;
                    Rigidbody _bodyB = _b.attachedRigidbody;
                    // A kinematic body touching a static or kinematic collider still gets
                    // OnCollision messages here; Unity sends collision messages only when one side
                    // is a non-kinematic rigidbody.
                    if ((_bodyA is null && _bodyB is null) || _bodyA == _bodyB || !Touching(_a.bounds, _b.bounds, Contact))
                    {
                        continue;
                    }
                    _now.Add((_a, _b));
                    // No OnTriggerStay or OnCollisionStay is ever sent; Unity sends them on each
                    // physics step while a pair keeps touching.
                    if (!_contacts.Contains((_a, _b)))
                    {
                        Message(_a, _b, "Enter");
                    }
                }
            }
            foreach ((Collider, Collider) _pair in _contacts)
            {
                if (!_now.Contains(_pair) && _colliders.Contains(_pair.Item1) && _colliders.Contains(_pair.Item2))
                {
                    Message(_pair.Item1, _pair.Item2, "Exit");
                }
            }
            _contacts = _now;
        }

        static void Message(Collider _a, Collider _b, string _phase)
        {
            if (_a.isTrigger || _b.isTrigger)
            {
                EngineHost.Send(_a.gameObject, "OnTrigger" + _phase, _b);
                EngineHost.Send(_b.gameObject, "OnTrigger" + _phase, _a);
            }
            else
            {
                EngineHost.Send(_a.gameObject, "OnCollision" + _phase, new Collision(_b));
                EngineHost.Send(_b.gameObject, "OnCollision" + _phase, new Collision(_a));
            }
        }
    }
}
