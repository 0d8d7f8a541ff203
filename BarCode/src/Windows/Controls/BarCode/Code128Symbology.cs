using System;
using System.Text;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the Code 128 symbology.
	/// </summary>
	public static class Code128Symbology {

		/// <summary>
		/// Returns the characters that can be typed and encoded: the printable ASCII characters, space to tilde.
		/// </summary>
		/// <returns>The characters.</returns>
		public static String GetFullCharacterSet() {
			return Code128Symbology.GetRange(' ', '~');
		}

		/// <summary>
		/// Returns the characters that can be encoded but not typed: the ASCII control characters, NUL to US and DEL.
		/// </summary>
		/// <returns>The characters.</returns>
		public static String GetNonKeyboardCharacters() {
			return Code128Symbology.GetRange('\u0000', '\u001F') + '\u007F';
		}

		private static String GetRange(Char first, Char last) {
			StringBuilder characters = new StringBuilder(last - first + 1);
			for (Char c = first; c <= last; c++)
				characters.Append(c);
			return characters.ToString();
		}
	}
}
