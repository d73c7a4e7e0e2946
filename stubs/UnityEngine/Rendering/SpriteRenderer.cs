// Stand-in for UnityEngine.SpriteRenderer: sprite, tint and flips kept; bounds from the sprite's size, position and scale.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        public Color color = Color.white;

        public bool flipX;

        public bool flipY;

        /// <summary>The sprite's world size times the lossy scale, centred on the position.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : sprite.bounds.size;
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y), 0f));
            }
        }
    }
}
