// Stand-in for TextMeshPro: the base text component, which only keeps its text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string textValue;

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value; }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }
}
