/*
 * Bridges each typed parser to the untyped IValueParser that the serializer uses. Object values
 * are cast to T, so a value of the wrong type throws, and a failed typed parse yields null.
 */
using System;

namespace UIMod.Ini {
	public abstract class ValueParser<T> : IValueParser<T>, IValueParser {
		public Type Type {
			get => typeof(T);
		}

		public string ToString(object value) {
			return ToString((T)value);
		}

		public bool TryParse(string input, out object value) {
			if (TryParse(input, out T result)) {
				value = result;
				return true;
			}
			value = null;
			return false;
		}

		public abstract string ToString(T value);

		public abstract bool TryParse(string input, out T value);
	}
}
