/*
 * Shadows UnityEngine.Debug for code in the global namespace, so unqualified Debug calls in files
 * using UnityEngine resolve here. Every logging method carries Conditional("DEBUG"), so its calls
 * are removed at compile time unless DEBUG is defined at the call site. Calls that remain forward
 * to Unity only when IsEnable reports a debug build.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public static class Debug
{
    [Conditional("DEBUG")]
    public static void Break()
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Break();
        }
    }

    [Conditional("DEBUG")]
    public static void Log(object message)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Log(message);
        }
    }

    [Conditional("DEBUG")]
    public static void Log(object message, UnityEngine.Object context)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Log(message, context);
        }
    }

    [Conditional("DEBUG")]
    public static void LogWarning(object message)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogWarning(message);
        }
    }

    [Conditional("DEBUG")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogWarning(message, context);
        }
    }

    [Conditional("DEBUG")]
    public static void LogError(object message)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogError(message);
        }
    }

    [Conditional("DEBUG")]
    public static void LogError(object message, UnityEngine.Object context)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogError(message, context);
        }
    }

    [Conditional("DEBUG")]
    public static void LogException(Exception e)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogException(e);
        }
    }

    [Conditional("DEBUG")]
    public static void LogException(Exception e, UnityEngine.Object context)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogException(e, context);
        }
    }

    /// <summary>
    /// This property is not conditional, so checks such as Debug.isDebugBuild in CoreModalControl
    /// survive every build and read Unity's flag.
    /// </summary>
    public static bool isDebugBuild { get { return UnityEngine.Debug.isDebugBuild; } }

    static bool IsEnable()
    {

        return UnityEngine.Debug.isDebugBuild;
    }
}
