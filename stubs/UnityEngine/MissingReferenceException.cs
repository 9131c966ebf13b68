// Stand-in for Unity's MissingReferenceException (the engine can't run here): thrown when a script uses a
// component that has been destroyed.
namespace UnityEngine
{
    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string _message) : base(_message)
        {
        }
    }
}
