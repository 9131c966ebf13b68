// Stand-in for Unity's Renderer (the engine can't run here): nothing is drawn, it holds its material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;
    }
}
