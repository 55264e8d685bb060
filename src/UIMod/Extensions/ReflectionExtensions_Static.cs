using System;
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;

namespace UIMod.Extensions;

public static partial class ReflectionExtensions
{
    /// <summary>
    /// The static and instance lookups use separate caches, so a static and an instance field with
    /// the same name do not collide.
    /// </summary>
    private static readonly BindingFlags StaticFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

    private static readonly Dictionary<string, FieldInfo> staticFieldCache = [];

    /// <summary>
    /// Gets a static field's value using its name (with caching).
    /// </summary>
    /// <typeparam name="TValue">The type of the field value.</typeparam>
    /// <returns>The value of the specified static field.</returns>
    /// <exception cref="ArgumentNullException">Thrown when fieldName is null or empty.</exception>
    /// <exception cref="ArgumentException">Thrown when the specified field is not found.</exception>
    /// <exception cref="InvalidCastException">Thrown when the field value cannot be cast to TValue.</exception>
    public static TValue GetStaticFieldValue<TType, TValue>(this TType _, string fieldName) => GetStaticFieldValue<TType, TValue>(fieldName);

    /// <summary>
    /// Gets a static field's value using its name (with caching).
    /// </summary>
    /// <typeparam name="TValue">The type of the field value.</typeparam>
    /// <returns>The value of the specified static field.</returns>
    /// <exception cref="ArgumentNullException">Thrown when fieldName is null or empty.</exception>
    /// <exception cref="ArgumentException">Thrown when the specified field is not found.</exception>
    /// <exception cref="InvalidCastException">Thrown when the field value cannot be cast to TValue.</exception>
    public static TValue GetStaticFieldValue<TType, TValue>(string fieldName)
    {
        // TType is the generic argument rather than the runtime type, so a field declared on a
        // derived class is not found through a base-typed TType.
        var field = GetStaticField<TType>(fieldName);
        return (TValue)field.GetValue(null);
    }

    /// <summary>
    /// Sets a static field's value using its name (with caching).
    /// </summary>
    /// <typeparam name="TValue">The type of the field value.</typeparam>
    /// <param name="fieldName">The name of the static field to set.</param>
    /// <param name="value">The value to set the field to.</param>
    /// <exception cref="ArgumentNullException">Thrown when fieldName is null or empty.</exception>
    /// <exception cref="ArgumentException">Thrown when the specified field is not found.</exception>
    public static void SetStaticFieldValue<TType, TValue>(this TType _, string fieldName, TValue value) => SetStaticFieldValue<TType, TValue>(fieldName, value);

    /// <summary>
    /// Sets a static field's value using its name (with caching).
    /// </summary>
    /// <typeparam name="TValue">The type of the field value.</typeparam>
    /// <param name="fieldName">The name of the static field to set.</param>
    /// <param name="value">The value to set the field to.</param>
    /// <exception cref="ArgumentNullException">Thrown when fieldName is null or empty.</exception>
    /// <exception cref="ArgumentException">Thrown when the specified field is not found.</exception>
    public static void SetStaticFieldValue<TType, TValue>(string fieldName, TValue value)
    {
        var field = GetStaticField<TType>(fieldName);
        // The static field is set with a null target. A value of the wrong type makes SetValue
        // throw.
        field.SetValue(null, value);
    }

    /// <summary>
    /// Validates the name, then searches TType and its base types, caching only fields that are
    /// found.
    /// </summary>
    private static FieldInfo GetStaticField<TType>(string fieldName)
    {
        if (string.IsNullOrEmpty(fieldName))
        {
            throw new ArgumentNullException(nameof(fieldName));
        }

        var type = typeof(TType);
        string cacheKey = type.FullName + "." + fieldName;

        if (!staticFieldCache.TryGetValue(cacheKey, out var field))
        {
            field = GetFieldRecursive(type, fieldName, StaticFlags);
            staticFieldCache[cacheKey] = field ?? throw new ArgumentException($"Static field '{fieldName}' not found in type {type.FullName} or its base types.");
        }

        return field;
    }
}
