using System;
using System.Globalization;

namespace UIWidgets {
	/// <summary>
	/// Compare utilities.
	/// </summary>
	public static class UtilitiesCompare {
		/// <summary>
		/// Culture used for comparison.
		/// </summary>
		public static CultureInfo Culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// Compare options for case sensitive comparison.
		/// </summary>
		public static CompareOptions OptionsCaseSensitive = CompareOptions.None;

		/// <summary>
		/// Compare options for case ignore comparison.
		/// </summary>
		public static CompareOptions OptionsCaseIgnore = CompareOptions.IgnoreCase;

		/// <summary>
		/// Determines whether the specified value starts with the specified substring.
		/// </summary>
		/// <returns><c>true</c>, if string value starts with the substring, <c>false</c> otherwise.</returns>
		/// <param name="target">Value.</param>
		/// <param name="substring">Substring.</param>
		/// <param name="caseSensitive">Compare case sensitive.</param>
		public static bool StartsWith(string target, string substring, bool caseSensitive = true) {
			// Culture and both option fields are public and static, so changing them affects every
			// comparison made here.
			CompareInfo compareInfo = Culture.CompareInfo;
			CompareOptions compareOptions = caseSensitive ? OptionsCaseSensitive : OptionsCaseIgnore;

			// An empty substring is found at index 0, so an empty substring always returns true. A
			// null target or substring throws.
			return compareInfo.IndexOf(target, substring, compareOptions) == 0;
		}

		/// <summary>
		/// Determines whether the specified value contains the specified substring.
		/// </summary>
		/// <returns><c>true</c>, if value contains the substring, <c>false</c> otherwise.</returns>
		/// <param name="target">Value.</param>
		/// <param name="substring">Substring.</param>
		/// <param name="caseSensitive">Compare case sensitive.</param>
		public static bool Contains(string target, string substring, bool caseSensitive = true) {
			CompareInfo compareInfo = Culture.CompareInfo;
			CompareOptions compareOptions = caseSensitive ? OptionsCaseSensitive : OptionsCaseIgnore;

			// An empty substring also counts as contained here.
			return compareInfo.IndexOf(target, substring, compareOptions) != -1;
		}

		/// <summary>
		/// Compare the specified x and y.
		/// </summary>
		/// <returns>The compare result.</returns>
		/// <param name="x">The source string.</param>
		/// <param name="y">The target string.</param>
		/// <param name="caseSensitive">Compare case sensitive.</param>
		public static int Compare(string x, string y, bool caseSensitive = true) {
			CompareInfo compareInfo = Culture.CompareInfo;
			CompareOptions compareOptions = caseSensitive ? OptionsCaseSensitive : OptionsCaseIgnore;

			// CompareInfo.Compare accepts nulls, and null sorts before any string. The result is
			// negative, zero or positive, not always -1, 0 or 1.
			return compareInfo.Compare(x, y, compareOptions);
		}

		/// <summary>
		/// Compare the specified x and y.
		/// </summary>
		/// <returns>The compare result.</returns>
		/// <param name="x">The source object.</param>
		/// <param name="y">The target object.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static int Compare<T>(T x, T y) where T : IComparable<T> {
			// x must not be null, or this throws.
			return x.CompareTo(y);
		}

		/// <summary>
		/// Compare the specified x and y.
		/// </summary>
		/// <returns>The compare result.</returns>
		/// <param name="x">The source enum value.</param>
		/// <param name="y">The target enum value.</param>
		public static int Compare(Enum x, Enum y) {
			// Both values must be of the same enum type, or Enum.CompareTo throws
			// ArgumentException.
			return x.CompareTo(y);
		}
	}
}
