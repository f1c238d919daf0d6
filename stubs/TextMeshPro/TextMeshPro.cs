// Stand-in for TextMeshPro (not to be had here): a text component whose text can be read back.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; } = "";
        public void SetText(string sourceText) => text = sourceText;
    }
}
