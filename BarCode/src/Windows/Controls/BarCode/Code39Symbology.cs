using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the Code 39 symbology.
	/// </summary>
	public static class Code39Symbology {
		/// <summary>
		/// The characters that can be encoded; the asterisk is the start and stop character and cannot.
		/// </summary>
		public const String FullCharacterSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
	}
}
