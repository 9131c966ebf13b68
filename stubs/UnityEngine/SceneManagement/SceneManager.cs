// Stand-in for Unity's SceneManager (the engine can't run here): no scene files, it records the scenes
// that are loaded, in order, and which one is active.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Scene _active = new Scene("", 0);

        public static readonly List<Scene> _loaded = new List<Scene>();

        internal static void Reset()
        {
            _active = new Scene("", 0);
            _loaded.Clear();
        }

        public static Scene GetActiveScene()
        {
            return _active;
        }

        public static void LoadScene(string _sceneName)
        {
            _active = new Scene(_sceneName, -1);
            _loaded.Add(_active);
        }

        public static void LoadScene(int _sceneBuildIndex)
        {
            _active = new Scene("", _sceneBuildIndex);
            _loaded.Add(_active);
        }
    }
}
