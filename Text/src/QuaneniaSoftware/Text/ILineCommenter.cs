namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Comments and uncomments the lines of a range.
	/// </summary>
	public interface ILineCommenter {

		/// <summary>Comments the lines the range touches.</summary>
		bool Comment(TextSnapshotRange snapshotRange, ITextChangeOptions options);

		/// <summary>Uncomments the lines the range touches.</summary>
		bool Uncomment(TextSnapshotRange snapshotRange, ITextChangeOptions options);
	}
}
