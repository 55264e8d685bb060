using System;
using System.Collections.Generic;
using UIWidgets.Attributes;
using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// UnityObjectComparer.
	/// </summary>
	/// <typeparam name="T">UnityObject type.</typeparam>
	public class UnityObjectComparer<T> : IEqualityComparer<T>
		where T : UnityEngine.Object {
		/// <summary>
		/// Instance.
		/// </summary>
		[DomainReloadExclude]
		public static readonly UnityObjectComparer<T> Instance = new UnityObjectComparer<T>();

		/// <summary>
		/// Determines whether the specified objects are equal.
		/// </summary>
		/// <param name="x">The first object.</param>
		/// <param name="y">The second object.</param>
		public bool Equals(T x, T y) {
			// T is constrained to UnityEngine.Object, so Unity's overloaded == applies and
			// destroyed objects count as null.
			var first = x == null;
			var second = y == null;

			// Two null or destroyed objects are treated as equal.
			if (first && second) {
				return true;
			}

			if (first != second) {
				return false;
			}

			return x.GetInstanceID() == y.GetInstanceID();
		}

		/// <summary>
		/// Returns a hash code for the specified object.
		/// </summary>
		/// <param name="obj">Object.</param>
		public int GetHashCode(T obj) {
			// obj must not be null; it has to agree with Equals, which compares instance IDs.
			return obj.GetInstanceID();
		}
	}
}
