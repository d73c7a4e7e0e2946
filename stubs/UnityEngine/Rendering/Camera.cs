// Stand-in for UnityEngine.Camera: an orthographic view (Screen's aspect) that converts screen and world points.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();

        public float orthographicSize = 5f;

        /// <summary>The active, enabled camera tagged MainCamera, or null.</summary>
        public static Camera main => Live().Find(c => c.gameObject.CompareTag("MainCamera"));

        public float aspect => (float)Screen.width / Screen.height;

        static Camera()
        {
            World.ResetDone += cameras.Clear;
        }

        /// <summary>A screen point in pixels to the world; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(
                c.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
                c.z + position.z);
        }

        /// <summary>Whether a world box overlaps the view rectangle.</summary>
        internal bool Sees(Bounds b)
        {
            Vector3 c = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
            return b.max.x >= c.x - halfWidth && b.min.x <= c.x + halfWidth
                && b.max.y >= c.y - halfHeight && b.min.y <= c.y + halfHeight;
        }

        /// <summary>The enabled cameras on active objects, in the order they were enabled.</summary>
        internal static List<Camera> Live() => cameras;

        void OnEnable()
        {
            if (!cameras.Contains(this)) cameras.Add(this);
        }

        void OnDisable() => cameras.Remove(this);
    }
}
