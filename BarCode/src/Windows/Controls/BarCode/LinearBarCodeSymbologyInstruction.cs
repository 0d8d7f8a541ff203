using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Specifies encoding instructions passed to a <see cref="LinearBarCode"/> control to indicate the bars to show for a <see cref="LinearBarCodeSymbology"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="BarCode")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Symbology")]
	public enum LinearBarCodeSymbologyInstruction
	{
		/// <summary>
		/// Indicates a black bar for the full height (RGB 0.0).
		/// </summary>
		Black1 = 0,
		/// <summary>
		/// Indicates a black bar for the upper 68% (RGB 0.0).
		/// </summary>
		Black2 = 1,
		/// <summary>
		/// Indicates a black bar for the lower 68% (RGB 0.0).
		/// </summary>
		Black3 = 2,
		/// <summary>
		/// Indicates a black bar for the upper and lower 68% (RGB 0.0).
		/// </summary>
		Black4 = 3,
		/// <summary>
		/// Indicates a black bar for the full height, starting from the top (RGB 0.0).
		/// </summary>
		BlackAscender2 = 4,
		/// <summary>
		/// Indicates a black bar for the full height, starting from the bottom (RGB 0.0).
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Descender")]
		BlackDescender2 = 5,
		/// <summary>
		/// Indicates a black bar for the lower 68%, having a white bar above the black one (RGB 0.0).
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Descender")]
		BlackHalfDescender2 = 6,
		/// <summary>
		/// Indicates a black bar for the lower 68% of the barheight (RGB 0.0).
		/// </summary>
		BlackHalfTracker2 = 7,
		/// <summary>
		/// Indicates a white bar for the full height (RGB 1.0).
		/// </summary>
		White1 = 8,
		/// <summary>
		/// Indicates a white bar for the upper 68% (RGB 1.0).
		/// </summary>
		White2 = 9,
		/// <summary>
		/// Indicates a white bar for the lower 68% (RGB 1.0).
		/// </summary>
		White3 = 10,
		/// <summary>
		/// Indicates a white bar for the upper and lower 68% (RGB 1.0).
		/// </summary>
		White4 = 11,
		/// <summary>
		/// Indicates the <see cref="LinearBarCodeSymbologyInstruction"/> follow a "control character start".
		/// </summary>
		ControlCharacterStart = 12,
		/// <summary>
		/// Indicates the <see cref="LinearBarCodeSymbologyInstruction"/> represent an "encoded character start".
		/// </summary>
		EncodedCharacterStart = 13,
		/// <summary>
		/// Indicates the <see cref="LinearBarCodeSymbologyInstruction"/> represent the "end of character" for the bar character that was started.
		/// </summary>
		CharacterEnd = 14
	}
}
