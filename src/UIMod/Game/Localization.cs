/*
 * Reports the current text language code and the minimum filter text length: 1 for jp or ch,
 * otherwise 3.
 */
namespace UIMod.Game {
	public static class Localization {
		static readonly string LangJp = "jp";
		static readonly string LangCh = "ch";
		static readonly string LangEn = "us";

		public static string LangCode {
			get { return CoreSystem.TextResource.mode; }
		}

		public static int FilterMinLength {
			get { return LangCode == LangJp || LangCode == LangCh ? 1 : 3; }
		}
	}
}
