// Stand-in for UnityEngine.Sprite: a named blank image of a world size (100 pixels a unit).
namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>The sprite's box in its own space, centred on the pivot.</summary>
        public Bounds bounds { get; private set; }

        /// <summary>The pixel rectangle in the texture.</summary>
        public Rect rect { get; private set; }

        /// <summary>A blank placeholder sprite of a size in world units.</summary>
        public static Sprite Create(string name, float width, float height)
        {
            int w = Mathf.RoundToInt(width * 100f), h = Mathf.RoundToInt(height * 100f);
            return new Sprite
            {
                name = name,
                bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f)),
                rect = new Rect(0f, 0f, w, h)
            };
        }
    }
}
