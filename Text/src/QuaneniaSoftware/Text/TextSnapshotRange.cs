using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A range of offsets within a particular snapshot.
	/// </summary>
	public struct TextSnapshotRange : IEquatable<TextSnapshotRange> {

		private ITextSnapshot snapshot;
		private TextRange textRange;

		/// <summary>A range that no longer exists.</summary>
		public static readonly TextSnapshotRange Deleted = new TextSnapshotRange(null, TextRange.Deleted);

		/// <summary>Initializes a zero-length range at an offset.</summary>
		public TextSnapshotRange(ITextSnapshot snapshot, int offset) : this(snapshot, new TextRange(offset)) {}

		/// <summary>Initializes a range between two offsets.</summary>
		public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset) : this(snapshot, new TextRange(startOffset, endOffset)) {}

		/// <summary>Initializes a zero-length range at a snapshot offset.</summary>
		public TextSnapshotRange(TextSnapshotOffset snapshotOffset) : this(snapshotOffset.Snapshot, new TextRange(snapshotOffset.Offset)) {}

		/// <summary>Initializes a range from a snapshot and a <see cref="Text.TextRange"/>.</summary>
		public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange) {
			this.snapshot = snapshot;
			this.textRange = textRange;
		}

		/// <summary>Gets the snapshot.</summary>
		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		/// <summary>Gets the offsets.</summary>
		public TextRange TextRange {
			get { return textRange; }
		}

		/// <summary>Gets the start offset.</summary>
		public int StartOffset {
			get { return textRange.StartOffset; }
		}

		/// <summary>Gets the end offset.</summary>
		public int EndOffset {
			get { return textRange.EndOffset; }
		}

		/// <summary>Gets the offset that comes first.</summary>
		public int FirstOffset {
			get { return textRange.FirstOffset; }
		}

		/// <summary>Gets the offset that comes last.</summary>
		public int LastOffset {
			get { return textRange.LastOffset; }
		}

		/// <summary>Gets the number of characters covered.</summary>
		public int Length {
			get { return textRange.AbsoluteLength; }
		}

		/// <summary>Gets the start as a snapshot offset.</summary>
		public TextSnapshotOffset StartSnapshotOffset {
			get { return new TextSnapshotOffset(snapshot, textRange.StartOffset); }
		}

		/// <summary>Gets the end as a snapshot offset.</summary>
		public TextSnapshotOffset EndSnapshotOffset {
			get { return new TextSnapshotOffset(snapshot, textRange.EndOffset); }
		}

		/// <summary>Gets the start position.</summary>
		public TextPosition StartPosition {
			get { return (this.IsDeleted ? TextPosition.Empty : snapshot.OffsetToPosition(textRange.StartOffset)); }
		}

		/// <summary>Gets the end position.</summary>
		public TextPosition EndPosition {
			get { return (this.IsDeleted ? TextPosition.Empty : snapshot.OffsetToPosition(textRange.EndOffset)); }
		}

		/// <summary>Gets the positions.</summary>
		public TextPositionRange PositionRange {
			get { return new TextPositionRange(this.StartPosition, this.EndPosition); }
		}

		/// <summary>Gets whether the range has no snapshot or lies outside it.</summary>
		public bool IsDeleted {
			get { return snapshot == null || textRange.IsDeleted || textRange.LastOffset > snapshot.Length; }
		}

		/// <summary>Gets whether the range is empty.</summary>
		public bool IsZeroLength {
			get { return textRange.IsZeroLength; }
		}

		/// <summary>Gets the text covered.</summary>
		public string Text {
			get { return (this.IsDeleted ? null : snapshot.GetSubstring(textRange.NormalizedTextRange)); }
		}

		/// <summary>Returns whether the offset is in the range.</summary>
		public bool Contains(int offset) {
			return textRange.Contains(offset);
		}

		/// <summary>Returns whether the snapshot offset is in the range.</summary>
		public bool Contains(TextSnapshotOffset snapshotOffset) {
			return this.Contains(snapshotOffset.TranslateTo(snapshot, TextOffsetTrackingMode.Default).Offset);
		}

		/// <summary>Returns whether the offset is in the range, ends included.</summary>
		public bool IntersectsWith(int offset) {
			return textRange.IntersectsWith(offset);
		}

		/// <summary>Returns whether the ranges touch or overlap.</summary>
		public bool IntersectsWith(TextSnapshotRange snapshotRange) {
			return textRange.IntersectsWith(snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).TextRange);
		}

		/// <summary>Returns whether the ranges share a character.</summary>
		public bool OverlapsWith(TextSnapshotRange snapshotRange) {
			return textRange.OverlapsWith(snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).TextRange);
		}

		/// <summary>Translates the range to another snapshot of the same document.</summary>
		public TextSnapshotRange TranslateTo(ITextSnapshot toSnapshot, TextRangeTrackingModes trackingModes) {
			if (toSnapshot == null)
				throw new ArgumentNullException("toSnapshot");
			if (this.IsDeleted)
				return TextSnapshotRange.Deleted;
			if (toSnapshot == snapshot)
				return this;
			TextRange result = TextTranslator.TranslateRange(snapshot, toSnapshot, textRange, trackingModes);
			return (result.IsDeleted ? TextSnapshotRange.Deleted : new TextSnapshotRange(toSnapshot, result));
		}

		/// <summary>Returns a range that can be translated to any later or earlier snapshot.</summary>
		public ITextVersionRange ToVersionRange(TextRangeTrackingModes trackingModes) {
			return new TextVersionRange(this, trackingModes);
		}

		public bool Equals(TextSnapshotRange other) {
			return snapshot == other.snapshot && textRange == other.textRange;
		}

		public override bool Equals(object obj) {
			return (obj is TextSnapshotRange) && this.Equals((TextSnapshotRange)obj);
		}

		public override int GetHashCode() {
			return textRange.GetHashCode() ^ (snapshot != null ? snapshot.GetHashCode() : 0);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}@v{1}", textRange, (snapshot != null ? snapshot.Version : -1));
		}

		public static bool operator ==(TextSnapshotRange left, TextSnapshotRange right) { return left.Equals(right); }
		public static bool operator !=(TextSnapshotRange left, TextSnapshotRange right) { return !left.Equals(right); }
	}
}
