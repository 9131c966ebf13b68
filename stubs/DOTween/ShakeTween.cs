// Replacement for DOTween's shake tween (not served by any registry): runs on the engine's frames.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public class ShakeTween : MonoBehaviour
    {
        public void Begin(float _duration, float _strength, int _vibrato, float _randomness)
        {
            StartCoroutine(Shake(_duration, _strength, _vibrato, _randomness));
        }

        /// <summary>
        /// Each of the vibrato shakes goes back the way the last one came, turned by up to the randomness in degrees.
        /// </summary>
        IEnumerator Shake(float _duration, float _strength, int _vibrato, float _randomness)
        {
            Vector3 _start = transform.localPosition;
            Vector3 _direction = Quaternion.Euler(0, 0, Random.Range(0f, 360f)) * Vector3.right;
            float _interval = _duration / (_vibrato > 0 ? _vibrato : 1);
            float _next = 0;
            float t = 0;
            while (t < _duration)
            {
                if (t >= _next)
                {
                    _next += _interval;
                    _direction = Quaternion.Euler(0, 0, Random.Range(-_randomness, _randomness)) * -_direction;
                }
                transform.localPosition = _start + _direction * (_strength * (1 - t / _duration));
                yield return null;
                t += Time.deltaTime;
            }
            transform.localPosition = _start;
            Destroy(this);
        }
    }
}
