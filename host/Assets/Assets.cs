using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The project's assets (ScriptableObjects, prefabs, sprites) made once per world, as an asset is one
/// object that every scene refers to; World.Reset drops them.
/// </summary>
public static class Assets
{
    static readonly Dictionary<string, object> cache = new Dictionary<string, object>();

    static Assets()
    {
        World.ResetDone += cache.Clear;
    }

    /// <summary>The asset of this key, made by make on first use in this world.</summary>
    public static T Get<T>(string key, Func<T> make)
    {
        if (!cache.TryGetValue(key, out var asset))
        {
            asset = make();
            cache[key] = asset;
        }
        return (T)asset;
    }
}
