// Stand-in for Unity's AnimationCurve (the engine can't run here): straight lines between its keys.
namespace UnityEngine
{
    public class AnimationCurve
    {
        /// <summary>
        /// Unity's keys returns a copy; here editing an element changes this curve.
        /// </summary>
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] _keys)
        {
            keys = _keys;
        }

        public float Evaluate(float _time)
        {
            if (keys.Length == 0)
            {
                return 0;
            }
            if (_time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (_time <= keys[i].time)
                {
                    float _span = keys[i].time - keys[i - 1].time;
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (_time - keys[i - 1].time) / _span);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
