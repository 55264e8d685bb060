using UnityEngine;
using Ex;



#if UNITY_EDITOR
using UnityEditor;
#endif

public class unitDataBaseSo : ScriptableObject
{
}
