namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// A text exporter that writes HTML.
	/// </summary>
	public interface IHtmlTextExporter : ITextExporter {

		/// <summary>Gets or sets the title written in the HTML header.</summary>
		string Title { get; set; }
	}
}
