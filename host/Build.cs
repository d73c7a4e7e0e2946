using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the Unity editor does for a scene file: creates objects, adds components and sets their
/// serialized fields, as the scene builders of the host need it.
/// </summary>
public static class Build
{
    /// <summary>A new GameObject, under the parent when one is given.</summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>A new GameObject under the parent, at a local position.</summary>
    public static GameObject Obj(string name, Transform parent, Vector3 localPosition, bool active = true)
    {
        var go = Obj(name, parent, active);
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>Adds a component and sets its fields by name, as the inspector would.</summary>
    public static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields) Set(c, field, value);
        return c;
    }

    /// <summary>Sets a field (public, private, inherited or a [field: SerializeField] backing field) by name.</summary>
    public static void Set(object target, string field, object value)
    {
        var type = target.GetType();
        for (var t = type; t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                ?? t.GetField($"<{field}>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                f.SetValue(f.IsStatic ? null : target, Convert(value, f.FieldType));
                return;
            }
            var p = t.GetProperty(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (p != null && p.CanWrite)
            {
                p.SetValue(target, Convert(value, p.PropertyType));
                return;
            }
        }
        throw new MissingFieldException(type.Name, field);
    }

    /// <summary>Reads a field by name, as Set finds it.</summary>
    public static object Get(object target, string field)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                ?? t.GetField($"<{field}>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null) return f.GetValue(f.IsStatic ? null : target);
            var p = t.GetProperty(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (p != null && p.CanRead) return p.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    // Lets a builder hand a GameObject where a component is wanted, or a component where its GameObject is.
    static object Convert(object value, Type wanted)
    {
        if (value == null || wanted.IsInstanceOfType(value)) return value;
        if (value is GameObject go && typeof(Component).IsAssignableFrom(wanted)) return go.GetComponent(wanted);
        if (value is Component c && wanted == typeof(GameObject)) return c.gameObject;
        if (wanted.IsArray && value is Array a)
        {
            var arr = Array.CreateInstance(wanted.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) arr.SetValue(Convert(a.GetValue(i), wanted.GetElementType()), i);
            return arr;
        }
        if (wanted.IsGenericType && wanted.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) && value is System.Collections.IEnumerable e)
        {
            var list = (System.Collections.IList)Activator.CreateInstance(wanted);
            var item = wanted.GetGenericArguments()[0];
            foreach (var x in e) list.Add(Convert(x, item));
            return list;
        }
        if (wanted.IsEnum) return Enum.ToObject(wanted, value);
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(wanted)) return System.Convert.ChangeType(value, wanted);
        return value;
    }

    /// <summary>A blank placeholder sprite of a size in world units.</summary>
    public static Sprite Sprite(string name, float width = 1f, float height = 1f) => UnityEngine.Sprite.Create(name, width, height);

    /// <summary>Adds a SpriteRenderer showing a blank placeholder sprite of a size in world units.</summary>
    public static SpriteRenderer SpriteOn(GameObject go, string sprite, float width, float height) =>
        Add<SpriteRenderer>(go, ("sprite", Sprite(sprite, width, height)));

    /// <summary>A silent placeholder clip of a length in seconds.</summary>
    public static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
