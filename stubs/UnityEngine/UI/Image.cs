// Stand-in for Unity UI's Image (the engine can't run here): its fill and colour, nothing drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);
    }
}
