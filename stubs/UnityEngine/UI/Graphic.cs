// Stand-in for UnityEngine.UI.Graphic: a UI element's tint and rect transform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        /// <summary>The RectTransform of the element's object.</summary>
        public RectTransform rectTransform => GetComponent<RectTransform>();

        /// <summary>Sizes the rect transform to the element's own pixel size, when it has one.</summary>
        public virtual void SetNativeSize()
        {
            var rt = rectTransform;
            Vector2? size = NativeSize;
            if (rt != null && size.HasValue) rt.sizeDelta = size.Value;
        }

        internal virtual Vector2? NativeSize => null;
    }
}
