// Stand-in for TextMeshPro (TMPro): text components that hold their text; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    /// <summary>Base of the TextMeshPro text components.</summary>
    public abstract class TMP_Text : MonoBehaviour
    {
        protected string m_text = "";

        public virtual string text
        {
            get => m_text;
            set => m_text = value;
        }
    }

    /// <summary>The UI (canvas) text component.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
