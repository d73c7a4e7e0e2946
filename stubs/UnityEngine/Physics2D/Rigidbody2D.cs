// Stand-in for UnityEngine.Rigidbody2D: a body moved by its velocity each fixed step (no gravity, no collisions).
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public float mass = 1f;

        /// <summary>Impulse changes the velocity at once; Force acts over one fixed step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }

        internal void Move(float step)
        {
            if (gameObject.activeInHierarchy) transform.position += (Vector3)(velocity * step);
        }

        void OnEnable() => Physics2D.Register(this);

        void OnDisable() => Physics2D.Unregister(this);
    }
}
