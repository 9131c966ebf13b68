// Stand-in for Unity's WaitForEndOfFrame (the engine can't run here): resumes when the frame ends.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
