// Stand-in for UnityEngine.Component and Behaviour: what is attached to a GameObject, and its enabled state.
namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject; its lifecycle methods (Awake, OnEnable, Start, Update, ...) are found by name.
    /// </summary>
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool on;
        internal bool started;
        internal World.Hooks hooks;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public override string name
        {
            get => go.name;
            set => go.name = value;
        }

        // A Behaviour's enabled flag; other components count as always enabled.
        internal virtual bool IsEnabled => true;

        public T GetComponent<T>() => go.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);

        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    }

    /// <summary>
    /// A component that can be enabled and disabled (OnEnable / OnDisable, Update only while enabled).
    /// </summary>
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                World.RefreshComponent(this);
            }
        }

        public bool isActiveAndEnabled => enabledFlag && go.activeInHier;

        internal override bool IsEnabled => enabledFlag;
    }
}
