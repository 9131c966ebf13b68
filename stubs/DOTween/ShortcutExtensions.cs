// Replacement for DOTween's shortcut extensions (not served by any registry), with the one tween the scripts use.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Shakes the position on the engine's frames for the duration, the strength fading out, then puts it back.
        /// </summary>
        public static void DOShakePosition(this Transform _target, float _duration, float _strength, int _vibrato, float _randomness)
        {
            _target.gameObject.AddComponent<ShakeTween>().Begin(_duration, _strength, _vibrato, _randomness);
        }
    }
}
