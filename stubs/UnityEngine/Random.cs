// Stand-in for Unity's Random (the engine can't run here): seeded, so that runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random _random = new System.Random(1);

        internal static void Reset()
        {
            _random = new System.Random(1);
        }

        /// <summary>
        /// A float from min to max, both inclusive.
        /// </summary>
        public static float Range(float _min, float _max)
        {
            return _min + (float)(_random.Next(0, 1000001) / 1000000.0) * (_max - _min);
        }

        /// <summary>
        /// An int from min up to max, max excluded; with max below min, from min down to max, max excluded.
        /// </summary>
        public static int Range(int _min, int _max)
        {
            if (_min == _max)
            {
                return _min;
            }
            return _min < _max ? _random.Next(_min, _max) : _random.Next(_max + 1, _min + 1);
        }
    }
}
