// Stand-in for UnityEngine.GameObject: active state, components, look-ups and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    /// <summary>
    /// An object of a scene (or of a prefab asset) holding a Transform and components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool activeInHier = true;
        internal bool asset;
        internal bool prefabRoot;
        internal bool keepOnLoad;
        internal bool registered;
        internal bool dying;

        public Transform transform { get; private set; }

        /// <summary>
        /// Any string is taken as a tag, and CompareTag only compares strings, whereas Unity throws
        /// on setting an undefined tag and logs an error on comparing one.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>A new object of the active scene (woken at once, or after the scene builder when one runs).</summary>
        public GameObject(string name)
            : this(name, false, false)
        {
            World.Register(this);
        }

        // An object outside the scene: a prefab root, or a clone under construction.
        internal GameObject(string name, bool rect, bool prefab)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
            prefabRoot = asset = prefab;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy => activeInHier;

        internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            World.HierarchyChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type.IsInstanceOfType(transform)) return transform;
            if (type == typeof(RectTransform))
            {
                var rect = new RectTransform();
                rect.TakeOver(transform);
                World.Replace(transform, rect);
                components[0] = transform = rect;
                return rect;
            }
            // RequireComponent and DisallowMultipleComponent are not looked at here, whereas Unity
            // adds the required components first and refuses a second disallowed one.
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            World.FillNulls(c, 0);
            components.Add(c);
            World.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components)
            {
                if (c is T t && !c.destroyed) found.Add(t);
            }
            return found.ToArray();
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        /// <summary>This object first, then children depth first; inactive objects are skipped.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHier) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHier) return;
            foreach (var c in components)
            {
                if (c is T t && !c.destroyed) found.Add(t);
            }
            foreach (var child in transform.children) child.gameObject.Collect(found);
        }

        /// <summary>Calls the named method (any access) on every component of this object, if it is active.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHier)
            {
                foreach (var c in components.ToArray())
                {
                    var m = World.FindMethod(c.GetType(), methodName);
                    if (m == null || c.destroyed) continue;
                    received = true;
                    World.Call(c, m, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError($"SendMessage {methodName} has no receiver!");
            }
        }

        /// <summary>The first active scene object with the name.</summary>
        public static GameObject Find(string name)
        {
            foreach (var go in World.objects)
            {
                // Only the exact name is matched, whereas Unity's GameObject.Find also reads a
                // name with '/' as a path through the hierarchy.
                if (!go.destroyed && !go.asset && go.activeInHier && go.name == name) return go;
            }
            return null;
        }
    }
}
