// Stand-in for UnityEngine.Object: names, destroy, Instantiate, scene look-ups and Unity's "fake null".
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        string objectName = "";

        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public override string ToString() => $"{name} ({GetType().FullName})";

        static bool Alive(Object o) => o is not null && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB) return aliveA == aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Destroys the object at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) World.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (Alive(obj)) World.DestroyNow(obj);
        }

        /// <summary>Keeps the object's root GameObject across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            go.Root.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)World.Clone(original, null, false, default, default);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Clone(original, parent, false, default, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)World.Clone(original, null, true, position, rotation);

        /// <summary>The first scene object of the type whose GameObject is active in the hierarchy.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var list in World.ListsOf(typeof(T)))
            {
                foreach (var c in list)
                {
                    if (!c.destroyed && !c.go.asset && c.go.activeInHier) return (T)(Object)c;
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var list in World.ListsOf(typeof(T)))
            {
                foreach (var c in list)
                {
                    if (!c.destroyed && !c.go.asset && c.go.activeInHier) found.Add((T)(Object)c);
                }
            }
            return found.ToArray();
        }
    }
}
