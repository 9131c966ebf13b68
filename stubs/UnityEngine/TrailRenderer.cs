// Stand-in for Unity's TrailRenderer (the engine can't run here).
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
    }
}
