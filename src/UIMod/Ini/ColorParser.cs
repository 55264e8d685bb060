/*
 * Writes colors as # followed by RGBA hex and reads HTML color strings, adding a missing leading
 * #. A failed read yields white.
 */
using UnityEngine;

namespace UIMod.Ini {
	public sealed class ColorParser : ValueParser<Color> {
		public override string ToString(Color value) => "#" + ColorUtility.ToHtmlStringRGBA(value);

		public override bool TryParse(string input, out Color value) {
			if (!input.StartsWith("#")) {
				input = "#" + input;
			}
			bool parsed = ColorUtility.TryParseHtmlString(input, out var color);
			value = parsed ? color : Color.white;
			return parsed;
		}
	}
}
