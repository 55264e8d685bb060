using System;
using UnityEngine;

//for script values that need to refer to a prefab
[AttributeUsage(AttributeTargets.Field)]
class CheckPrefabAttribute : Attribute
{
    string m_path;

    public string path { get { return m_path; } }

    public CheckPrefabAttribute(string p)
    {
        // Set only here; null or empty paths are stored unchecked.
        m_path = p;
    }
}
