// Stand-in for Unity's Camera (the engine can't run here): a perspective camera's viewport maths, no rendering.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// The first enabled camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return EngineHost.Live<Camera>().Find(_camera => _camera.enabled && _camera.tag == "MainCamera"); }
        }

        float HalfHeight(float _depth)
        {
            return _depth * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 WorldToViewportPoint(Vector3 _position)
        {
            Vector3 _local = Quaternion.Inverse(transform.rotation) * (_position - transform.position);
            float _half = HalfHeight(_local.z);
            // The aspect always comes from the whole screen here, not from the camera's own aspect
            // and viewport rect as in Unity, and there is no orthographic mode.
            float _aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + _local.x / (2 * _half * _aspect), 0.5f + _local.y / (2 * _half), _local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 _position)
        {
            float _half = HalfHeight(_position.z);
            float _aspect = (float)Screen.width / Screen.height;
            Vector3 _local = new Vector3((_position.x - 0.5f) * 2 * _half * _aspect, (_position.y - 0.5f) * 2 * _half, _position.z);
            return transform.position + transform.rotation * _local;
        }
    }
}
