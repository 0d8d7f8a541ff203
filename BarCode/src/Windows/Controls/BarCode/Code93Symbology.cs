using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the Code 93 symbology.
	/// </summary>
	public static class Code93Symbology {
		/// <summary>
		/// The characters that can be encoded directly, without the shift characters.
		/// </summary>
		public const String FullCharacterSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
	}
}
