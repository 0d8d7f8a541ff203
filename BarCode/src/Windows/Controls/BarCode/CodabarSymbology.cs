using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the character sets of the Codabar symbology.
	/// </summary>
	public static class CodabarSymbology {
		/// <summary>
		/// The characters that can start and stop a Codabar value.
		/// </summary>
		public const String StartStopCharacters = "ABCD";

		/// <summary>
		/// The characters that can be encoded between the start and stop characters.
		/// </summary>
		public const String FullCharacterSet = "0123456789-$:/.+";
	}
}
