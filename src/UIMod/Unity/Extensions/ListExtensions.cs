/*
 * Treats a null list the same as an empty one.
 */
using System.Collections.Generic;

namespace UIMod.Unity.Extensions {
	public static class ListExtensions {
		public static bool IsEmpty<T>(this List<T> list) {
			return list == null || list.Count == 0;
		}
	}
}
