// Stand-in for Unity's WaitForFixedUpdate (the engine can't run here): resumes after the next physics step.
namespace UnityEngine
{
    public class WaitForFixedUpdate
    {
    }
}
