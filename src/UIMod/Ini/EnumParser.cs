/*
 * Converts one enum value by its member name, ignoring case. Numeric text with no defined member
 * is rejected, and a failed parse leaves the default value.
 */
using System;

namespace UIMod.Ini {
	public sealed class EnumParser<T> : ValueParser<T> where T : struct, Enum {
		public override string ToString(T value) => value.ToString();

		public override bool TryParse(string input, out T value) {
			try {
				value = (T)Enum.Parse(typeof(T), input, true);
				return Enum.IsDefined(typeof(T), value);
			} catch {
				value = default;
				return false;
			}
		}
	}
}
