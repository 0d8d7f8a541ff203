namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// Creates the margins of a printed page.
	/// </summary>
	public interface IPrinterViewMarginFactory {

		/// <summary>Returns new margins for a printer view.</summary>
		IPrinterViewMarginCollection CreateMargins(IPrinterView view);
	}
}
