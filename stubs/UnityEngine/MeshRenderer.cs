// Stand-in for Unity's MeshRenderer (the engine can't run here).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
