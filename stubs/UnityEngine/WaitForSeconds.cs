// Stand-in for Unity's WaitForSeconds (the engine can't run here).
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float _time)
        {
            _seconds = _time;
        }
    }
}
