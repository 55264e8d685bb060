/*
 * Converts int options with the default .NET parsing and formatting, which follow the current
 * culture.
 */
namespace UIMod.Ini {
	public sealed class IntParser : ValueParser<int> {
		public override string ToString(int value) => value.ToString();
		public override bool TryParse(string input, out int value) => int.TryParse(input, out value);
	}
}
