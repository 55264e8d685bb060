/*
 * Passes string options through unchanged; every input parses successfully.
 */
namespace UIMod.Ini {
	public sealed class StringParser : ValueParser<string> {
		public override string ToString(string value) => value;
		public override bool TryParse(string input, out string value) {
			value = input;
			return true;
		}
	}
}
