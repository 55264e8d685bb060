/*
 * Converts bool options, writing them in lowercase as true or false.
 */
namespace UIMod.Ini {
	public sealed class BoolParser : ValueParser<bool> {
		public override string ToString(bool value) => value.ToString().ToLowerInvariant();
		public override bool TryParse(string input, out bool value) => bool.TryParse(input, out value);
	}
}
