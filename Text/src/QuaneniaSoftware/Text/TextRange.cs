using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Represents a range of offsets; the start may lie after the end.
	/// </summary>
	public struct TextRange : IComparable<TextRange>, IEquatable<TextRange> {

		private int startOffset;
		private int endOffset;

		/// <summary>A range that no longer exists (both offsets -1).</summary>
		public static readonly TextRange Deleted = new TextRange(-1, -1);

		/// <summary>Initializes a zero-length range at an offset.</summary>
		public TextRange(int offset) : this(offset, offset) {}

		/// <summary>Initializes a range between two offsets.</summary>
		public TextRange(int startOffset, int endOffset) {
			this.startOffset = startOffset;
			this.endOffset = endOffset;
		}

		/// <summary>Creates a range from a start offset and a length.</summary>
		public static TextRange FromSpan(int startOffset, int length) {
			return new TextRange(startOffset, startOffset + length);
		}

		/// <summary>Gets or sets the start offset.</summary>
		public int StartOffset {
			get { return startOffset; }
			set { startOffset = value; }
		}

		/// <summary>Gets or sets the end offset.</summary>
		public int EndOffset {
			get { return endOffset; }
			set { endOffset = value; }
		}

		/// <summary>Gets the offset that comes first.</summary>
		public int FirstOffset {
			get { return Math.Min(startOffset, endOffset); }
		}

		/// <summary>Gets the offset that comes last.</summary>
		public int LastOffset {
			get { return Math.Max(startOffset, endOffset); }
		}

		/// <summary>Gets the end offset minus the start offset (negative when not normalized).</summary>
		public int Length {
			get { return endOffset - startOffset; }
		}

		/// <summary>Gets the number of characters the range covers.</summary>
		public int AbsoluteLength {
			get { return Math.Abs(endOffset - startOffset); }
		}

		/// <summary>Gets whether the range is empty.</summary>
		public bool IsZeroLength {
			get { return startOffset == endOffset; }
		}

		/// <summary>Gets whether this is the <see cref="Deleted"/> range.</summary>
		public bool IsDeleted {
			get { return startOffset < 0 || endOffset < 0; }
		}

		/// <summary>Gets whether the start comes before or at the end.</summary>
		public bool IsNormalized {
			get { return startOffset <= endOffset; }
		}

		/// <summary>Gets a copy with the start before the end.</summary>
		public TextRange NormalizedTextRange {
			get { return new TextRange(this.FirstOffset, this.LastOffset); }
		}

		/// <summary>Swaps the offsets if the start comes after the end.</summary>
		public void Normalize() {
			if (startOffset > endOffset) {
				int temp = startOffset;
				startOffset = endOffset;
				endOffset = temp;
			}
		}

		/// <summary>Returns whether the offset is in the range (end excluded unless the range is empty).</summary>
		public bool Contains(int offset) {
			int first = this.FirstOffset;
			int last = this.LastOffset;
			return (offset >= first) && ((offset < last) || ((first == last) && (offset == first)));
		}

		/// <summary>Returns whether the range lies wholly within this one.</summary>
		public bool Contains(TextRange range) {
			return (range.FirstOffset >= this.FirstOffset) && (range.LastOffset <= this.LastOffset);
		}

		/// <summary>Returns whether the offset is in the range, ends included.</summary>
		public bool IntersectsWith(int offset) {
			return (offset >= this.FirstOffset) && (offset <= this.LastOffset);
		}

		/// <summary>Returns whether the ranges touch or overlap.</summary>
		public bool IntersectsWith(TextRange range) {
			return (range.FirstOffset <= this.LastOffset) && (range.LastOffset >= this.FirstOffset);
		}

		/// <summary>Returns whether the ranges share at least one character.</summary>
		public bool OverlapsWith(TextRange range) {
			return (range.FirstOffset < this.LastOffset) && (range.LastOffset > this.FirstOffset);
		}

		/// <summary>Returns the smallest range that covers both ranges.</summary>
		public static TextRange Union(TextRange range1, TextRange range2) {
			return new TextRange(Math.Min(range1.FirstOffset, range2.FirstOffset), Math.Max(range1.LastOffset, range2.LastOffset));
		}

		/// <summary>Translates this range, taken in one snapshot, to another snapshot of the same document.</summary>
		public TextRange Translate(ITextSnapshot fromSnapshot, ITextSnapshot toSnapshot, TextRangeTrackingModes trackingModes) {
			return new TextSnapshotRange(fromSnapshot, this).TranslateTo(toSnapshot, trackingModes).TextRange;
		}

		/// <summary>Converts a snapshot range to its offsets.</summary>
		public static explicit operator TextRange(TextSnapshotRange snapshotRange) {
			return snapshotRange.TextRange;
		}

		public int CompareTo(TextRange other) {
			int result = this.FirstOffset.CompareTo(other.FirstOffset);
			return (result != 0 ? result : this.LastOffset.CompareTo(other.LastOffset));
		}

		public bool Equals(TextRange other) {
			return startOffset == other.startOffset && endOffset == other.endOffset;
		}

		public override bool Equals(object obj) {
			return (obj is TextRange) && this.Equals((TextRange)obj);
		}

		public override int GetHashCode() {
			return startOffset ^ (endOffset << 13);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}-{1}", startOffset, endOffset);
		}

		public static bool operator ==(TextRange left, TextRange right) { return left.Equals(right); }
		public static bool operator !=(TextRange left, TextRange right) { return !left.Equals(right); }
	}
}
