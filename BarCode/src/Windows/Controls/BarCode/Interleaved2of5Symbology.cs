using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the Interleaved 2 of 5 symbology.
	/// </summary>
	public static class Interleaved2of5Symbology {
		/// <summary>
		/// The characters that can be encoded.
		/// </summary>
		public const String FullCharacterSet = "0123456789";
	}
}
