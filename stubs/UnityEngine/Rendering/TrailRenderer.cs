// Stand-in for UnityEngine.TrailRenderer: records the object's positions for `time` seconds; Clear drops them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        [System.NonSerialized]
        readonly List<(Vector3 point, float at)> points = new List<(Vector3, float)>();

        public float time = 5f;

        public int positionCount => points.Count;

        public void Clear() => points.Clear();

        void LateUpdate()
        {
            float now = Time.time;
            points.RemoveAll(p => now - p.at > time);
            if (!enabled) return;
            Vector3 here = transform.position;
            // Any move adds a point here, where Unity spaces points by minVertexDistance.
            if (points.Count == 0 || points[points.Count - 1].point != here) points.Add((here, now));
        }
    }
}
