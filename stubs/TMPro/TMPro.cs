// Stand-in for TextMeshPro's text components: text and colour kept, nothing drawn.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text { get; set; }
    }

    public class TextMeshPro : TMP_Text { }
}
