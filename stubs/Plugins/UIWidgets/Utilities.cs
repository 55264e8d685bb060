// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Utilities): the helpers the game calls.
using UnityEngine;

namespace UIWidgets
{
	public static class Utilities
	{
		/// <summary>Makes a copy of the original (its whole object tree) under the parent.</summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return Object.Instantiate(original, parent, worldPositionStays);
		}

		/// <summary>True for null and for a destroyed UnityEngine.Object seen through any type.</summary>
		public static bool IsNull(object obj)
		{
			if (obj == null) return true;
			var unityObject = obj as Object;
			return !ReferenceEquals(unityObject, null) && unityObject == null;
		}
	}
}
