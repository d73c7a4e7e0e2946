// Stand-in for RTLTMPro's RTLTextMeshPro: a right-to-left TextMeshPro text that keeps the text as set (no shaping; nothing is drawn).
using TMPro;

namespace RTLTMPro
{
    public class RTLTextMeshPro : TextMeshProUGUI
    {
        protected string originalText = "";

        /// <summary>The text as set, before any right-to-left fixing.</summary>
        public string OriginalText => originalText;

        public override string text
        {
            get => base.text;
            set
            {
                originalText = value;
                base.text = value;
            }
        }
    }
}
