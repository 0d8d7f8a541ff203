namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A range that follows a document through its changes.
	/// </summary>
	public interface ITextVersionRange {

		/// <summary>Gets the range as it was created.</summary>
		TextSnapshotRange SnapshotRange { get; }

		/// <summary>Returns the range translated to a snapshot.</summary>
		TextSnapshotRange Translate(ITextSnapshot snapshot);
	}
}
