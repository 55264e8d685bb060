/*
 * Converts floats with the invariant culture, so a decimal point rather than a comma is written
 * and read whatever the locale.
 */
using System.Globalization;

namespace UIMod.Ini {
	public sealed class FloatParser : ValueParser<float> {
		public override string ToString(float value) => value.ToString(CultureInfo.InvariantCulture);

		public override bool TryParse(string input, out float value) {
			return float.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}
	}
}
