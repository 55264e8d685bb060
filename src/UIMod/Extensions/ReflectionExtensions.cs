/*
 * Reads instance fields by name through reflection. GetFieldValue searches the object's runtime
 * type, then each base type in turn, for a public or non-public field. It caches the FieldInfo
 * under the type's full name plus the field name, so later calls for the same pair skip the
 * search. GetFieldRecursive also serves the static-field lookups in the other part of this class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;

namespace UIMod.Extensions;

[PublicAPI]
public static partial class ReflectionExtensions
{
    private static readonly Dictionary<string, FieldInfo> fieldCache = [];

    private static readonly BindingFlags InstanceFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static TValue GetFieldValue<TValue>(this object obj, string fieldName)
    {
        if (obj is null)
        {
            throw new ArgumentNullException(nameof(obj));
        }

        if (string.IsNullOrEmpty(fieldName))
        {
            throw new ArgumentNullException(nameof(fieldName));
        }

        var type = obj.GetType();
        string cacheKey = type.FullName + "." + fieldName;

        if (!fieldCache.TryGetValue(cacheKey, out var field))
        {
            field = GetFieldRecursive(type, fieldName, InstanceFlags);
            // A missing field throws and is not cached, so each later call repeats the search and
            // throws again.
            fieldCache[cacheKey] = field ?? throw new ArgumentException($"Field '{fieldName}' not found in type {type.FullName} or its base types.");
        }

        // The cast throws InvalidCastException when the stored value is not a TValue.
        return (TValue)field.GetValue(obj);
    }

    private static FieldInfo? GetFieldRecursive(Type? type, string fieldName, BindingFlags flags)
    {
        if (type is null)
        {
            return null;
        }

        var field = type.GetField(fieldName, flags);
        // Walks up BaseType because GetField does not return private fields declared on base
        // classes.
        return field ?? GetFieldRecursive(type.BaseType, fieldName, flags);
    }
}
