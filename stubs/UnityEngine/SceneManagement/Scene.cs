// Stand-in for Unity's Scene (the engine can't run here): which scene, by name or build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string _name, int _buildIndex)
        {
            name = _name;
            buildIndex = _buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }
}
