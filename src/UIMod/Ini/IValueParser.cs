using System;

namespace UIMod.Ini {
	/// <summary>
	/// Untyped side of a parser, through which the serializer reads and writes any registered type.
	/// </summary>
	public interface IValueParser {
		Type Type { get; }

		string ToString(object value);

		bool TryParse(string input, out object value);
	}

	/// <summary>
	/// Typed side of a parser for values of type T.
	/// </summary>
	public interface IValueParser<T> {
		string ToString(T value);

		bool TryParse(string input, out T value);
	}
}
