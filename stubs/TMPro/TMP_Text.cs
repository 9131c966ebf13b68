// Stand-in for TextMesh Pro's TMP_Text (not served by any registry): holds its text, nothing drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
    }
}
