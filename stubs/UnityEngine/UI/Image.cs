// Stand-in for UnityEngine.UI.Image: a sprite shown in the UI, with fill type and amount.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        float fill = 1f;

        public Sprite sprite;

        public Type type;

        /// <summary>How much of a Filled image shows, clamped to 0–1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        internal override Vector2? NativeSize => sprite == null ? null : new Vector2(sprite.rect.width, sprite.rect.height);
    }
}
