// Stand-in for Unity's serializer as Instantiate and AddComponent use it: copies and defaults of serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static partial class World
    {
        static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Assembly engine = typeof(Object).Assembly;
        const int MaxDepth = 10;

        /// <summary>Instantiate: clones a GameObject's hierarchy (or a component's GameObject), places it, then wakes it.</summary>
        internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var source = original as GameObject ?? (original as Component)?.go;
            if (source is null)
            {
                var copy = (Object)Create(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var pairs = new List<(Component from, Component to)>();
            var root = CloneTree(source, map, pairs);
            foreach (var (from, to) in pairs)
            {
                CopyFields(from, to, map, 0);
                if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
            }
            root.name = source.name + "(Clone)";
            root.prefabRoot = false;
            if (place)
            {
                // Position and rotation are set as local values, and SetParent(parent, false)
                // keeps them local, so with a parent they end up relative to it, whereas Unity's
                // Instantiate takes them in world space.
                root.transform.localPosition = position;
                root.transform.localRotation = rotation;
            }
            if (parent is not null) root.transform.SetParent(parent, false);
            else HierarchyChanged(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, true)
            {
                activeSelfFlag = source.activeSelfFlag,
                tag = source.tag
            };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyLayout(source.transform);
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Create(c.GetType());
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in source.transform.children)
            {
                var clone = CloneTree(child.go, map, pairs);
                clone.prefabRoot = false;
                go.transform.Attach(clone.transform);
            }
            return go;
        }

        static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
            return Activator.CreateInstance(type, true);
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (var f in SerializedFields(from.GetType()))
            {
                if (TryCopy(f.GetValue(from), map, depth + 1, out var value)) f.SetValue(to, value);
            }
        }

        // A serialized value for the clone: engine objects remapped into the clone or kept, collections and plain data copied.
        static bool TryCopy(object value, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            if (value is null) return true;
            if (value is Object o)
            {
                if (map.TryGetValue(o, out var mapped)) copy = mapped;
                return true;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal) return true;
            if (value is Delegate d)
            {
                copy = RemapDelegate(d, map);
                return true;
            }
            if (depth > MaxDepth) return false;
            if (value is Array array)
            {
                var result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (TryCopy(array.GetValue(i), map, depth + 1, out var item)) result.SetValue(item, i);
                }
                copy = result;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(type);
                foreach (var element in (IList)value)
                {
                    result.Add(TryCopy(element, map, depth + 1, out var item) ? item : null);
                }
                copy = result;
                return true;
            }
            if (type.IsValueType && type.Assembly == engine) return true;
            if (type.Assembly != engine && !type.IsDefined(typeof(SerializableAttribute), false)) return false;
            // Through this map, fields that share one [Serializable] object still share one copy
            // in the clone; Unity's default serializer copies such objects inline, so each field
            // gets its own copy.
            if (map.TryGetValue(value, out var done))
            {
                copy = done;
                return true;
            }
            copy = Create(type);
            map[value] = copy;
            CopyFields(value, copy, map, depth);
            return true;
        }

        static Delegate RemapDelegate(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var single in d.GetInvocationList())
            {
                var next = single.Target is not null && !single.Method.IsStatic && map.TryGetValue(single.Target, out var target)
                    ? Delegate.CreateDelegate(single.GetType(), target, single.Method)
                    : single;
                result = Delegate.Combine(result, next);
            }
            return result;
        }

        /// <summary>
        /// The fields Unity would serialize: of the game's types public or [SerializeField] ones of serializable types;
        /// of the engine stand-in's own types every field but [NonSerialized] ones.
        /// </summary>
        static FieldInfo[] SerializedFields(Type type)
        {
            if (serializedFields.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (t.Assembly == engine
                        || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && IsSerializable(f.FieldType)))
                    {
                        list.Add(f);
                    }
                }
            }
            return serializedFields[type] = list.ToArray();
        }

        static bool IsSerializable(Type t)
        {
            // Only the element type is tested, so jagged arrays and lists of lists pass here,
            // whereas Unity does not serialize nested arrays or lists.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract && !typeof(Object).IsAssignableFrom(t)) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == engine) return true;
            return !t.IsGenericType && t != typeof(object) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>
        /// As Unity's serializer does for a new component or ScriptableObject: null serialized strings become "",
        /// null lists, arrays and [Serializable] objects become empty/new.
        /// </summary>
        internal static void FillNulls(object target, int depth)
        {
            var type = target.GetType();
            if (type.Assembly == engine || depth > MaxDepth) return;
            foreach (var f in SerializedFields(type))
            {
                var ft = f.FieldType;
                var value = f.GetValue(target);
                if (value is null)
                {
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (typeof(Object).IsAssignableFrom(ft) || ft.IsPrimitive || ft.IsEnum) continue;
                    else value = Create(ft);
                    f.SetValue(target, value);
                }
                if (!ft.IsValueType && !ft.IsArray && !(value is IList) && !(value is string) && !(value is Object))
                {
                    FillNulls(value, depth + 1);
                }
            }
        }
    }
}
