namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Comments the lines of a range.
	/// </summary>
	public interface ILineCommenter {

		/// <summary>Comments the lines the range touches.</summary>
		bool Comment(TextSnapshotRange snapshotRange, ITextChangeOptions options);
	}
}
