namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A view that lays out one printed page of an editor's document.
	/// </summary>
	public interface IPrinterView : ITextView {

		/// <summary>Gets the number of the page, from 1.</summary>
		int PageNumber { get; }
	}
}
