// Stand-in for Unity's Quaternion (the engine can't run here): rotations built from Euler angles in
// Unity's order (z, then x, then y) and read back as Euler angles from 0 to 360.
using System;

namespace UnityEngine
{
    /// <summary>
    /// This stub has only the members used here. Euler multiplies y·x·z, so z turns first, then x,
    /// then y. eulerAngles reads rotations back in degrees from 0 to 360. When x is within about
    /// 0.8° of ±90 (|m12| ≥ 0.9999, asin of which is about 89.19°), it puts the whole remaining
    /// turn into y and gives z as 0.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float _x, float _y, float _z, float _w)
        {
            x = _x;
            y = _y;
            z = _z;
            w = _w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(float _x, float _y, float _z)
        {
            return Axis(new Vector3(0, 1, 0), _y) * Axis(new Vector3(1, 0, 0), _x) * Axis(new Vector3(0, 0, 1), _z);
        }

        public static Quaternion Euler(Vector3 _euler)
        {
            return Euler(_euler.x, _euler.y, _euler.z);
        }

        static Quaternion Axis(Vector3 _axis, float _degrees)
        {
            double _half = _degrees * Mathf.Deg2Rad * 0.5;
            float _sin = (float)Math.Sin(_half);
            return new Quaternion(_axis.x * _sin, _axis.y * _sin, _axis.z * _sin, (float)Math.Cos(_half));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float _m12 = 2 * (y * z - w * x);
                float _angleX = (float)Math.Asin(Mathf.Clamp(-_m12, -1, 1));
                float _angleY;
                float _angleZ = 0;
                if (Math.Abs(_m12) < 0.9999f)
                {
                    _angleY = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    _angleZ = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    _angleY = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                }
                return new Vector3(Degrees(_angleX), Degrees(_angleY), Degrees(_angleZ));
            }
        }

        static float Degrees(float _radians)
        {
            float _degrees = _radians * Mathf.Rad2Deg % 360;
            return _degrees < 0 ? _degrees + 360 : _degrees;
        }

        public static Quaternion Inverse(Quaternion _q)
        {
            return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w);
        }

        public static Quaternion operator *(Quaternion _a, Quaternion _b)
        {
            return new Quaternion(
                _a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
                _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
                _a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
                _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
        }

        public static Vector3 operator *(Quaternion _q, Vector3 _v)
        {
            Vector3 _axis = new Vector3(_q.x, _q.y, _q.z);
            Vector3 _t = 2 * Vector3.Cross(_axis, _v);
            return _v + _q.w * _t + Vector3.Cross(_axis, _t);
        }
    }
}
