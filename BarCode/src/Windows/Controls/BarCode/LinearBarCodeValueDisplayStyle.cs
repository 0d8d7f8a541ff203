namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Specifies the alignment options for displaying bar code data in a <see cref="LinearBarCode"/> control.
	/// </summary>
	public enum LinearBarCodeValueDisplayStyle
	{
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is not displayed.
		/// </summary>
		None,
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is displayed centered below the bars, extending the length of the bar code with the default bar code text color.
		/// </summary>
		Centered,
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is displayed aligned to the left below the bars, extending the length of the bar code with the default bar code text color.
		/// </summary>
		LeftAligned,
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is displayed aligned to the right below the bars, extending the length of the bar code with the default bar code text color.
		/// </summary>
		RightAligned,
		/// <summary>
		/// <para>Each character of the <see cref="LinearBarCode"/> value is displayed below and aligned with the bar it is associated with; If a character is longer than the associated bar, it will be centered below the bar.</para>
		/// <para>For readability, some bar codes offer "extensions" so the first and last characters can be offset. The text is displayed below and aligned with the bars as described above, except the first and last characters are indented to the left and right, respectively.</para>
		/// </summary>
		CharactersAlignedWithBars,
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is displayed centered below the bars and bathes the entire background of the bar code and "Quiet Zone" area in the default bar code text color.
		/// </summary>
		QuietZoneExtension,
		/// <summary>
		/// The <see cref="LinearBarCode"/> value is displayed aligned to the left below the bars and bathes the entire background of the bar code and "Quiet Zone" area in the default bar code text color.
		/// </summary>
		QuietZoneExtensionLeft
	}
}
