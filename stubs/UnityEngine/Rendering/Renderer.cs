// Stand-in for UnityEngine.Renderer: enabled, sorting, material and bounds; sends OnBecameVisible/OnBecameInvisible on view changes.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Renderer : Component
    {
        static readonly List<Renderer> live = new List<Renderer>();

        Material ownMaterial;

        public bool enabled = true;

        public int sortingOrder;

        /// <summary>Seen by a camera at the end of the last frame.</summary>
        [field: System.NonSerialized]
        public bool isVisible { get; private set; }

        /// <summary>The renderer's material; a default one is made on first use.</summary>
        public Material material
        {
            get => ownMaterial ??= new Material("Default-Material");
            set => ownMaterial = value;
        }

        /// <summary>The world box this renderer covers: a point at the object's position unless a kind knows its size.</summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        static Renderer()
        {
            World.FrameEnded += CheckVisibility;
            World.ResetDone += live.Clear;
        }

        void OnEnable()
        {
            if (!live.Contains(this)) live.Add(this);
        }

        void OnDisable()
        {
            live.Remove(this);
            isVisible = false;
        }

        static void CheckVisibility()
        {
            live.RemoveAll(r => r == null);
            var cameras = Camera.Live();
            foreach (var r in live.ToArray())
            {
                if (r == null || !r.gameObject.activeInHierarchy) continue;
                bool visible = false;
                if (r.enabled)
                {
                    Bounds b = r.bounds;
                    foreach (var cam in cameras) visible |= cam.Sees(b);
                }
                if (visible == r.isVisible) continue;
                r.isVisible = visible;
                r.gameObject.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
