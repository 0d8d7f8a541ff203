namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A line of a printed page.
	/// </summary>
	public interface IPrinterViewLine : ITextViewLine {

		/// <summary>Gets the printer view the line belongs to.</summary>
		IPrinterView View { get; }
	}
}
