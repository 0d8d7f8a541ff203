namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// A text exporter that writes RTF.
	/// </summary>
	public interface IRtfTextExporter : ITextExporter {

		/// <summary>Gets or sets the font size in points.</summary>
		double FontSizeInPoints { get; set; }
	}
}
