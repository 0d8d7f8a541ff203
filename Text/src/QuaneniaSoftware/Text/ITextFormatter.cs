namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Formats (re-indents and re-spaces) a range of a document.
	/// </summary>
	public interface ITextFormatter {

		/// <summary>Formats the range, applying one change to its document.</summary>
		void Format(TextSnapshotRange snapshotRange);
	}
}
