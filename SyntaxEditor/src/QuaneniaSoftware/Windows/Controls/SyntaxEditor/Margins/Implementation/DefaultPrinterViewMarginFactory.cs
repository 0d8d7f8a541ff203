namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation {
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
	using QuaneniaSoftware.Text.Implementation;

	/// <summary>
	/// Provides a default implementation of <see cref="IPrinterViewMarginFactory"/> that creates the built-in set of <see cref="IViewMargin"/> objects.
	/// </summary>
	public class DefaultPrinterViewMarginFactory : IPrinterViewMarginFactory {

		/// <summary>
		/// Creates the <see cref="IPrinterViewMargin"/> objects for the specified <see cref="IPrinterView"/>.
		/// </summary>
		/// <param name="view">The <see cref="IPrinterView"/> to which the <see cref="IPrinterViewMargin"/> objects will belong.</param>
		/// <returns>An <see cref="IPrinterViewMarginCollection"/> that represents the margins for the specified <see cref="IPrinterView"/>.</returns>
		public virtual IPrinterViewMarginCollection CreateMargins(IPrinterView view) {
			// A new collection is built on every call, so each printer view gets its own margin
			// instances; overrides may call this base and then add to or remove from the result.
			IPrinterViewMarginCollection marginCollection = new PrinterViewMarginCollection();

			// Margins are added in this fixed order, and each one is bound to the given view.
			marginCollection.Add(new PrinterDocumentTitleMargin(view));
			marginCollection.Add(new PrinterLineNumberMargin(view));
			marginCollection.Add(new PrinterPageNumberMargin(view));
			marginCollection.Add(new PrinterWordWrapGlyphMargin(view));

			return marginCollection;
		}
	}
}
