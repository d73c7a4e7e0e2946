// Stand-in for UnityEngine.UI.Text: the string a label shows.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }
}
