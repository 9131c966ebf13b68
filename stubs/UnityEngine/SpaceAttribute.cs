// Stand-in for Unity's SpaceAttribute (the engine can't run here): an inspector hint with no effect here.
namespace UnityEngine
{
    public class SpaceAttribute : System.Attribute
    {
    }
}
