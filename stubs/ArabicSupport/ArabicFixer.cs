// Stand-in for the ArabicSupport shaper: the text's characters reversed into display order, unshaped.
namespace ArabicSupport {
	public static class ArabicFixer {
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) {
			char[] chars = str.ToCharArray();
			System.Array.Reverse(chars);
			return new string(chars);
		}
	}
}
