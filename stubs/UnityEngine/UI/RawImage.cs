// Stand-in for UnityEngine.UI.RawImage: a texture shown in the UI.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture;

        internal override Vector2? NativeSize => texture == null ? null : new Vector2(texture.width, texture.height);
    }
}
