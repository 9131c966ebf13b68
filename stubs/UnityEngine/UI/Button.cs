// Stand-in for Unity UI's Button (the engine can't run here): whether it can be clicked.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
