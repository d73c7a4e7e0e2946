// Stand-in for UnityEngine.Collider2D / CircleCollider2D: circles in world space, registered with Physics2D while enabled.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        public bool isTrigger;

        /// <summary>The world centre: the offset through the transform.</summary>
        internal Vector2 WorldCenter => transform.TransformPoint(offset);

        /// <summary>The world radius of the circle this collider covers.</summary>
        internal abstract float WorldRadius { get; }

        void OnEnable() => Physics2D.Register(this);

        void OnDisable() => Physics2D.Unregister(this);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            }
        }
    }
}
