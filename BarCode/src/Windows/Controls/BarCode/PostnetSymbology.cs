using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the POSTNET symbology.
	/// </summary>
	public static class PostnetSymbology {
		/// <summary>
		/// The characters that can be encoded.
		/// </summary>
		public const String FullCharacterSet = "0123456789";
	}
}
