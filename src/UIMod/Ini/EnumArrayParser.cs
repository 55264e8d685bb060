/*
 * Converts enum arrays to and from space-separated member names. Parsing ignores case and extra
 * spaces, and a null or empty input gives an empty array.
 */
using System;
using UIWidgets;
using UIWidgets.Pool;

namespace UIMod.Ini {
	public sealed class EnumArrayParser<T> : ValueParser<T[]> where T : struct, Enum {
		public override string ToString(T[] value) {
			var data = new string[value.Length];
			for (int i = 0; i < value.Length; i++) {
				data[i] = value[i].ToString();
			}
			return string.Join(" ", data);
		}

		public override bool TryParse(string input, out T[] value) {
			if (string.IsNullOrEmpty(input)) {
				value = Compatibility.EmptyArray<T>();
				return true;
			}

			var data = input.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			using (ListPool<T>.Get(out var enums)) {
				try {
					foreach (var item in data) {
						var parsed = (T)Enum.Parse(typeof(T), item, true);
						// Numeric text such as 7 parses even when no member has that value;
						// IsDefined drops such entries instead of failing.
						if (Enum.IsDefined(typeof(T), parsed)) {
							enums.Add(parsed);
						}
					}
					value = enums.ToArray();
					return true;
				} catch {
					value = null;
					return false;
				}
			}
		}
	}
}
