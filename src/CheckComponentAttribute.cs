using System;
using UnityEngine;

//for script values that need to refer to a GameObject path
[AttributeUsage(AttributeTargets.Field)]
class CheckComponentAttribute : Attribute
{
    string m_path;
    int m_count;

    public string path { get { return m_path; } }
    public int count { get { return m_count; } }

    public CheckComponentAttribute(string p)
    {
        m_path = p;
        // Count stays 0 when only a path is given; neither constructor validates its arguments.
        m_count = 0;
    }

    public CheckComponentAttribute(string p, int c)
    {
        m_path = p;
        m_count = c;
    }
}
