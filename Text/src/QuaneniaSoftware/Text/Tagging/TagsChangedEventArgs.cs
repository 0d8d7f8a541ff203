namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// Data for the event raised when the tags of a range change.
	/// </summary>
	public class TagsChangedEventArgs : TextSnapshotRangeEventArgs {

		/// <summary>Initializes a new instance of the <see cref="TagsChangedEventArgs"/> class.</summary>
		public TagsChangedEventArgs(TextSnapshotRange snapshotRange) : base(snapshotRange) {}
	}
}
