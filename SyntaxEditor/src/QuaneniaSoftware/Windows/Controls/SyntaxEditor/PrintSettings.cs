namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The settings an editor prints its document with.
	/// </summary>
	public class PrintSettings {

		/// <summary>Gets or sets the title printed on each page.</summary>
		public string DocumentTitle { get; set; }

		/// <summary>Gets or sets whether line numbers are printed.</summary>
		public bool AreLineNumbersVisible { get; set; }

		/// <summary>Gets or sets whether page numbers are printed.</summary>
		public bool ArePageNumbersVisible { get; set; }
	}
}
