// Stand-in for Unity's player loop and object registry: lifecycle calls, frame steps, destroys and reset.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class World
    {
        // Lifecycle methods of a component type, found by name once per type.
        internal sealed class Hooks
        {
            public Action<object> Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>The scene objects in creation order (the host's `show` and `click` walk them).</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        static readonly List<Component> components = new List<Component>();
        static readonly Dictionary<Type, List<Component>> byType = new Dictionary<Type, List<Component>>();
        static readonly Dictionary<Type, List<List<Component>>> lookups = new Dictionary<Type, List<List<Component>>>();
        static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<MethodInfo, Action<object>> compiled = new Dictionary<MethodInfo, Action<object>>();
        static readonly List<Component> startQueue = new List<Component>();
        static readonly List<(Object target, double due)> pendingDestroys = new List<(Object, double)>();
        static bool registryDirty;
        static double fixedTime;

        /// <summary>True while a scene builder runs: Awake/OnEnable wait until it returns.</summary>
        internal static bool building;

        /// <summary>A prefab asset root: it and everything under it take no part in the frame loop and are never found.</summary>
        public static GameObject NewPrefab(string name) => new GameObject(name, false, true);

        /// <summary>Runs one frame of 1/60 s unscaled time.</summary>
        public static void Step()
        {
            Time.Advance(FrameStep);
            RunStarts();
            if (Time.timeScale > 0f)
            {
                fixedTime += Time.deltaTime;
                float frameDelta = Time.deltaTime;
                while (fixedTime + TimeSlack >= Time.fixedDeltaTime)
                {
                    fixedTime -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    RunPass(h => h.FixedUpdate);
                    RaiseFixedStepped();
                    Time.deltaTime = frameDelta;
                }
                RunStarts();
            }
            RunPass(h => h.Update);
            RunRoutines();
            RunInvokes();
            RaiseUpdated();
            RunPass(h => h.LateUpdate);
            RunDestroys();
            LoadPendingScene();
            RunDestroys();
            Compact();
            RaiseFrameEnded();
        }

        /// <summary>Destroys every object (DontDestroyOnLoad ones too), clears the active scene and time, then raises ResetDone.</summary>
        public static void Reset()
        {
            building = false;
            foreach (var go in objects.ToArray())
            {
                if (go.transform.parent is null) DestroyNow(go);
            }
            objects.Clear();
            components.Clear();
            byType.Clear();
            lookups.Clear();
            startQueue.Clear();
            pendingDestroys.Clear();
            routines.Clear();
            invokes.Clear();
            registryDirty = false;
            fixedTime = 0;
            Time.Reset();
            SceneManagement.SceneManager.ResetState();
            RaiseResetDone();
        }

        /// <summary>Calls the named method (with the argument when it takes one) on every component of every active scene object.</summary>
        public static void SendToAll(string method, object arg = null)
        {
            foreach (var c in components.ToArray())
            {
                if (c.destroyed || !c.awoken || !c.go.activeInHier || c.go.asset) continue;
                var m = FindMethod(c.GetType(), method);
                if (m != null) Call(c, m, arg);
            }
        }

        static void RunPass(Func<Hooks, Action<object>> pick)
        {
            int n = components.Count;
            for (int i = 0; i < n; i++)
            {
                var c = components[i];
                if (!c.started || !c.on || c.destroyed) continue;
                Call(c, pick(HooksOf(c)));
            }
        }

        static void RunStarts()
        {
            for (int i = 0; i < startQueue.Count; i++)
            {
                var c = startQueue[i];
                if (c.started || !c.on || c.destroyed) continue;
                c.started = true;
                Call(c, HooksOf(c).Start);
            }
            startQueue.Clear();
        }

        static Hooks HooksOf(Component c)
        {
            if (c.hooks != null) return c.hooks;
            var type = c.GetType();
            if (!hooks.TryGetValue(type, out var h))
            {
                h = new Hooks();
                foreach (var f in typeof(Hooks).GetFields())
                {
                    var m = FindMethod(type, f.Name);
                    if (m == null || m.GetParameters().Length != 0) continue;
                    // A Start written as a coroutine runs as one, as Unity does (Bird).
                    if (f.Name == nameof(Hooks.Start) && m.ReturnType == typeof(System.Collections.IEnumerator))
                        f.SetValue(h, (Action<object>)(o => StartRoutine((MonoBehaviour)o, (System.Collections.IEnumerator)m.Invoke(o, null), m.Name)));
                    else f.SetValue(h, Compile(m));
                }
                hooks[type] = h;
            }
            return c.hooks = h;
        }

        /// <summary>A fast call of a parameterless instance method.</summary>
        internal static Action<object> Compile(MethodInfo m)
        {
            if (!compiled.TryGetValue(m, out var action))
            {
                var target = System.Linq.Expressions.Expression.Parameter(typeof(object));
                var call = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Convert(target, m.DeclaringType), m);
                compiled[m] = action = System.Linq.Expressions.Expression.Lambda<Action<object>>(call, target).Compile();
            }
            return action;
        }

        /// <summary>A method by name (any access, base classes too), as Unity finds messages.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a method of the game; an exception is logged and the frame goes on.</summary>
        internal static void Call(object target, Action<object> action)
        {
            if (action == null) return;
            try
            {
                action(target);
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void Call(object target, MethodInfo m, object arg)
        {
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void Register(GameObject go)
        {
            if (go.asset || go.registered) return;
            go.registered = true;
            objects.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.go.registered) return;
            AddToRegistry(c);
            RefreshComponent(c);
        }

        static void AddToRegistry(Component c)
        {
            if (!(c is Transform)) components.Add(c);
            var type = c.GetType();
            if (!byType.TryGetValue(type, out var list))
            {
                byType[type] = list = new List<Component>();
                lookups.Clear();
            }
            list.Add(c);
        }

        // A RectTransform taking the place of an object's Transform.
        internal static void Replace(Transform old, RectTransform rect)
        {
            old.destroyed = true;
            if (!old.go.registered) return;
            registryDirty = true;
            AddToRegistry(rect);
        }

        /// <summary>The registry lists of every scene component type assignable to the type.</summary>
        internal static List<List<Component>> ListsOf(Type type)
        {
            if (!lookups.TryGetValue(type, out var lists))
            {
                lists = new List<List<Component>>();
                foreach (var pair in byType)
                {
                    if (type.IsAssignableFrom(pair.Key)) lists.Add(pair.Value);
                }
                lookups[type] = lists;
            }
            return lists;
        }

        /// <summary>After SetActive or a parent change: updates active/asset state of the subtree, then runs the lifecycle changes.</summary>
        internal static void HierarchyChanged(GameObject go)
        {
            UpdateState(go);
            Refresh(go);
        }

        static void UpdateState(GameObject go)
        {
            var parent = go.transform.parent?.go;
            go.activeInHier = go.activeSelfFlag && (parent is null || parent.activeInHier);
            bool asset = parent is null ? go.prefabRoot : parent.asset;
            if (asset != go.asset)
            {
                go.asset = asset;
                if (asset && go.registered)
                {
                    go.registered = false;
                    registryDirty = true;
                }
                else if (!asset && !go.destroyed)
                {
                    Register(go);
                    foreach (var c in go.components) AddToRegistry(c);
                }
            }
            foreach (var child in go.transform.children) UpdateState(child.go);
        }

        static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToArray()) RefreshComponent(c);
            foreach (var child in go.transform.children.ToArray()) Refresh(child.go);
        }

        /// <summary>Runs Awake, OnEnable or OnDisable as the component's state now asks.</summary>
        internal static void RefreshComponent(Component c)
        {
            var go = c.go;
            if (c.destroyed || go.dying) return;
            bool live = go.activeInHier && !go.asset;
            if (live && !c.awoken && !building)
            {
                c.awoken = true;
                Call(c, HooksOf(c).Awake);
                live = go.activeInHier && !go.asset && !c.destroyed;
            }
            bool want = live && c.awoken && c.IsEnabled;
            if (want && !c.on)
            {
                c.on = true;
                Call(c, HooksOf(c).OnEnable);
                if (!c.started) startQueue.Add(c);
            }
            else if (!want && c.on)
            {
                c.on = false;
                Call(c, HooksOf(c).OnDisable);
            }
            if (!go.activeInHier && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        // After a scene build: wakes the scene's objects in creation order.
        static void WakeAll()
        {
            foreach (var go in objects.ToArray())
            {
                foreach (var c in go.components.ToArray()) RefreshComponent(c);
            }
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            pendingDestroys.Add((target, delay > 0f ? Time.timeExact + delay : double.NegativeInfinity));
        }

        static void RunDestroys()
        {
            while (true)
            {
                int index = pendingDestroys.FindIndex(p => p.due <= Time.timeExact + TimeSlack);
                if (index < 0) return;
                var target = pendingDestroys[index].target;
                pendingDestroys.RemoveAt(index);
                DestroyNow(target);
            }
        }

        /// <summary>Destroys at once: OnDisable, then OnDestroy, then the object (and a GameObject's children) compares equal to null.</summary>
        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            // A Transform falls through every branch below and is left as it is with nothing
            // logged, whereas Unity logs an error when asked to destroy a Transform.
            if (target is GameObject go)
            {
                if (go.dying) return;
                var all = new List<GameObject>();
                Gather(go, all);
                foreach (var g in all) g.dying = true;
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToArray()) Disable(c);
                }
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToArray())
                    {
                        if (c.awoken && !c.destroyed) Call(c, HooksOf(c).OnDestroy);
                    }
                }
                foreach (var g in all)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) Bury(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                registryDirty = true;
            }
            else if (target is Component c && !(c is Transform))
            {
                if (c.go.dying) return;
                Disable(c);
                if (c.awoken) Call(c, HooksOf(c).OnDestroy);
                Bury(c);
                c.go.components.Remove(c);
                registryDirty = true;
            }
            else if (!(target is Component))
            {
                // A ScriptableObject is only marked destroyed here with no OnDisable or OnDestroy
                // call, whereas Unity sends it both messages.
                target.destroyed = true;
            }
        }

        static void Gather(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.transform.children) Gather(child.go, all);
        }

        static void Disable(Component c)
        {
            if (c.on)
            {
                c.on = false;
                Call(c, HooksOf(c).OnDisable);
            }
        }

        static void Bury(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                CancelInvokes(mb);
            }
        }

        // Drops destroyed objects and objects moved into prefabs from the registry.
        static void Compact()
        {
            if (!registryDirty) return;
            registryDirty = false;
            objects.RemoveAll(g => g.destroyed || !g.registered);
            components.RemoveAll(Gone);
            foreach (var list in byType.Values) list.RemoveAll(Gone);
        }

        static bool Gone(Component c) => c.destroyed || !c.go.registered;
    }
}
