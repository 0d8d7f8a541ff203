using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Event data that names a snapshot range.
	/// </summary>
	public class TextSnapshotRangeEventArgs : EventArgs {

		private TextSnapshotRange snapshotRange;

		/// <summary>Initializes a new instance of the <see cref="TextSnapshotRangeEventArgs"/> class.</summary>
		public TextSnapshotRangeEventArgs(TextSnapshotRange snapshotRange) {
			this.snapshotRange = snapshotRange;
		}

		/// <summary>Gets the range.</summary>
		public TextSnapshotRange SnapshotRange {
			get { return snapshotRange; }
		}
	}
}
