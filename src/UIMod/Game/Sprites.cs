/*
 * Loads sprites through BinaryLoad, caches them by key and registers each newly loaded sprite with
 * CacheRefs. A cached entry is reused only while it compares unequal to null, so a sprite that
 * Unity has destroyed is loaded again.
 */
#nullable enable

using System.Collections.Generic;
using CoreSystem;
using UIMod.Components;
using UnityEngine;

namespace UIMod.Game;

public static class Sprites
{
    public static Sprite Get(string key)
    {
        if (cache.TryGetValue(key, out var cached) && (cached != null))
        {
            return cached;
        }

        var value = BinaryLoad.Load<Sprite>(key);
        cache[key] = value;
        CacheRefs.Add(value);
        return value;
    }

    public static Sprite Medal(int type)
    {
        // The key joins both candidate names with ';', and both depend on TextResource.mode, so
        // each mode gets its own cache entry.
        var en = $"medalion_{TextResource.mode}";
        var jp = $"medalion_{Medals.Types[type].symbol}_{TextResource.mode}";
        var key = $"{en};{jp}";
        if (cache.TryGetValue(key, out var cached) && (cached != null))
        {
            return cached;
        }

        var value = BinaryLoad.LoadSpriteMultiple(en, jp);
        cache[key] = value;
        CacheRefs.Add(value);
        return value;
    }

    #region Fields

    private static readonly Dictionary<string, Sprite> cache = [];

    #endregion
}
