// Stand-in for UnityEngine.Texture / Texture2D: a named blank image of a pixel size.
namespace UnityEngine
{
    public abstract class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
