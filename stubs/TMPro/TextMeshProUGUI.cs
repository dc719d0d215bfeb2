// Stand-in for TextMesh Pro (TMPro): the UI text component, a Graphic holding its text.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        public string text { get; set; } = "";
    }
}
