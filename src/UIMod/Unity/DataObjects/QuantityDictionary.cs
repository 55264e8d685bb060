/*
 * Counts occurrences per key, and a missing key reads as 0. The set overload adds one per distinct
 * key, so adding {a, b} twice gives a=2 and b=2.
 */
using System.Collections.Generic;

namespace UIMod.Unity.DataObjects {
	public sealed class QuantityDictionary<T> {
		readonly Dictionary<T, int> quantity = new Dictionary<T, int>();

		public void Increase(T key) {
			quantity[key] = Get(key) + 1;
		}

		public void Increase(HashSet<T> keys) {
			foreach (var key in keys) {
				Increase(key);
			}
		}

		public int Get(T key) {
			return quantity.TryGetValue(key, out int q) ? q : 0;
		}

		public void Clear() {
			quantity.Clear();
		}
	}
}
