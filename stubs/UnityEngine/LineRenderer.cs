// Stand-in for Unity's LineRenderer (the engine can't run here): holds its widths.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public float startWidth = 1;
        public float endWidth = 1;
    }
}
