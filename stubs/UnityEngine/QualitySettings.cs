// Stand-in for Unity's QualitySettings (the engine can't run here): quality levels, each with its own vsync
// count that setting the level applies, as in the engine.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static readonly int[] _levelVSync = { 0, 0, 1, 1, 1, 1 };
        static int _level;

        public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }

        public static int vSyncCount;

        static QualitySettings()
        {
            Reset();
        }

        internal static void Reset()
        {
            SetQualityLevel(3, true);
        }

        public static int GetQualityLevel()
        {
            return _level;
        }

        public static void SetQualityLevel(int _index, bool _applyExpensiveChanges)
        {
            _level = _index;
            vSyncCount = _levelVSync[_index];
        }
    }
}
