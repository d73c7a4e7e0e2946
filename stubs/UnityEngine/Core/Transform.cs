// Stand-in for UnityEngine.Transform and RectTransform: the parent/child hierarchy and local/world placement.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, rotation and scale of a GameObject relative to its parent.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        /// <summary>The object's red axis in world space; setting it turns the object so its x axis points that way.</summary>
        public Vector3 right
        {
            get => rotation * new Vector3(1f, 0f, 0f);
            set
            {
                float length = System.MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
                if (length < 1e-6f) return;
                float x = value.x / length, y = value.y / length, z = value.z / length;
                // Shortest turn from (1,0,0) to (x,y,z): axis (0,-z,y), half-angle quaternion normalised.
                var q = 1f + x < 1e-6f ? new Quaternion(0f, 0f, 1f, 0f) : Normalize(0f, -z, y, 1f + x);
                rotation = q;
            }
        }

        /// <summary>A point of this transform's local space in world space.</summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            var s = localScale;
            var p = localPosition + localRotation * new Vector3(point.x * s.x, point.y * s.y, point.z * s.z);
            return parentTransform is null ? p : parentTransform.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
            var q = Quaternion.Inverse(localRotation) * (p - localPosition);
            var s = localScale;
            return new Vector3(Divide(q.x, s.x), Divide(q.y, s.y), Divide(q.z, s.z));
        }

        /// <summary>Moves along the object's own axes (rotation only, not scale).</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>Turns the object about its own axes by Euler angles in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        /// <summary>The direct child with the name, active or not.</summary>
        public Transform Find(string name)
        {
            foreach (var child in children)
            {
                if (child.go.name == name) return child;
            }
            return null;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>Moves under a new parent (null: the scene root), keeping the world placement when asked.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentTransform)) return;
            for (var p = parent; p is not null; p = p.parentTransform)
            {
                if (ReferenceEquals(p, this)) return;
            }
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                var ps = parent is null ? Vector3.one : parent.lossyScale;
                position = worldPosition;
                rotation = worldRotation;
                localScale = new Vector3(Divide(worldScale.x, ps.x), Divide(worldScale.y, ps.y), Divide(worldScale.z, ps.z));
            }
            World.HierarchyChanged(go);
        }

        /// <summary>The world scale: the product of the local scales up the hierarchy.</summary>
        public Vector3 lossyScale
        {
            get
            {
                var s = localScale;
                if (parentTransform is null) return s;
                var p = parentTransform.lossyScale;
                return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
            }
        }

        // A clone takes the source's local placement (a RectTransform also its size).
        internal virtual void CopyLayout(Transform source)
        {
            localPosition = source.localPosition;
            localRotation = source.localRotation;
            localScale = source.localScale;
        }

        // A RectTransform added to an object replaces its Transform in the hierarchy.
        internal void TakeOver(Transform old)
        {
            go = old.go;
            CopyLayout(old);
            parentTransform = old.parentTransform;
            if (parentTransform is not null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var child in children) child.parentTransform = this;
        }

        // A clone's child is attached without any placement change or lifecycle.
        internal void Attach(Transform child)
        {
            child.parentTransform = this;
            children.Add(child);
        }

        static float Divide(float a, float b) => b == 0f ? 0f : a / b;

        static Quaternion Normalize(float x, float y, float z, float w)
        {
            float n = System.MathF.Sqrt(x * x + y * y + z * z + w * w);
            return new Quaternion(x / n, y / n, z / n, w / n);
        }
    }

    /// <summary>
    /// The Transform of a UI object: anchoredPosition is its local x/y (anchors at the parent's centre) and sizeDelta its size.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal override void CopyLayout(Transform source)
        {
            base.CopyLayout(source);
            if (source is RectTransform rect) sizeDelta = rect.sizeDelta;
        }
    }
}
