namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The default <see cref="ITextVersionRange"/>; it keeps the last translation to save work.
	/// </summary>
	internal class TextVersionRange : ITextVersionRange {

		private TextSnapshotRange snapshotRange;
		private TextSnapshotRange lastRange;
		private TextRangeTrackingModes trackingModes;

		internal TextVersionRange(TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes) {
			this.snapshotRange = snapshotRange;
			this.lastRange = snapshotRange;
			this.trackingModes = trackingModes;
		}

		public TextSnapshotRange SnapshotRange {
			get { return snapshotRange; }
		}

		public TextSnapshotRange Translate(ITextSnapshot snapshot) {
			if (lastRange.Snapshot == snapshot)
				return lastRange;
			// Translating forwards from the last result gives the same answer as from the start, with less work
			TextSnapshotRange from = ((!lastRange.IsDeleted) && (lastRange.Snapshot.Version <= snapshot.Version) && (snapshotRange.Snapshot.Version <= lastRange.Snapshot.Version)) ? lastRange : snapshotRange;
			TextSnapshotRange result = from.TranslateTo(snapshot, trackingModes);
			if (!result.IsDeleted)
				lastRange = result;
			return result;
		}
	}
}
