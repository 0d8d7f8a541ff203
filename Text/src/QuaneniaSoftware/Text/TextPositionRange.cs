using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Represents a range between two <see cref="TextPosition"/> values; the start may lie after the end.
	/// </summary>
	public struct TextPositionRange : IEquatable<TextPositionRange> {

		private TextPosition startPosition;
		private TextPosition endPosition;

		/// <summary>Initializes a zero-length range at a position.</summary>
		public TextPositionRange(TextPosition position) : this(position, position) {}

		/// <summary>Initializes a range between two positions.</summary>
		public TextPositionRange(TextPosition startPosition, TextPosition endPosition) {
			this.startPosition = startPosition;
			this.endPosition = endPosition;
		}

		/// <summary>Initializes a range from start and end lines and characters.</summary>
		public TextPositionRange(int startLine, int startCharacter, int endLine, int endCharacter)
			: this(new TextPosition(startLine, startCharacter), new TextPosition(endLine, endCharacter)) {}

		/// <summary>Gets or sets the start position.</summary>
		public TextPosition StartPosition {
			get { return startPosition; }
			set { startPosition = value; }
		}

		/// <summary>Gets or sets the end position.</summary>
		public TextPosition EndPosition {
			get { return endPosition; }
			set { endPosition = value; }
		}

		/// <summary>Gets the position that comes first.</summary>
		public TextPosition FirstPosition {
			get { return (startPosition <= endPosition ? startPosition : endPosition); }
		}

		/// <summary>Gets the position that comes last.</summary>
		public TextPosition LastPosition {
			get { return (startPosition <= endPosition ? endPosition : startPosition); }
		}

		/// <summary>Gets whether the start comes before or at the end.</summary>
		public bool IsNormalized {
			get { return startPosition <= endPosition; }
		}

		/// <summary>Gets whether the range is empty.</summary>
		public bool IsZeroLength {
			get { return startPosition == endPosition; }
		}

		/// <summary>Gets the number of lines the range touches.</summary>
		public int Lines {
			get { return Math.Abs(endPosition.Line - startPosition.Line) + 1; }
		}

		/// <summary>Gets a copy with the start before the end.</summary>
		public TextPositionRange NormalizedTextPositionRange {
			get { return new TextPositionRange(this.FirstPosition, this.LastPosition); }
		}

		/// <summary>Swaps the positions if the start comes after the end.</summary>
		public void Normalize() {
			if (!this.IsNormalized) {
				TextPosition temp = startPosition;
				startPosition = endPosition;
				endPosition = temp;
			}
		}

		/// <summary>Returns whether the position is in the range (end excluded unless the range is empty).</summary>
		public bool Contains(TextPosition position) {
			TextPosition first = this.FirstPosition;
			TextPosition last = this.LastPosition;
			return (position >= first) && ((position < last) || ((first == last) && (position == first)));
		}

		/// <summary>Returns whether the position is in the range, ends included.</summary>
		public bool IntersectsWith(TextPosition position) {
			return (position >= this.FirstPosition) && (position <= this.LastPosition);
		}

		/// <summary>Returns whether the ranges touch or overlap.</summary>
		public bool IntersectsWith(TextPositionRange range) {
			return (range.FirstPosition <= this.LastPosition) && (range.LastPosition >= this.FirstPosition);
		}

		/// <summary>Returns whether the ranges share at least one character.</summary>
		public bool OverlapsWith(TextPositionRange range) {
			return (range.FirstPosition < this.LastPosition) && (range.LastPosition > this.FirstPosition);
		}

		public bool Equals(TextPositionRange other) {
			return startPosition == other.startPosition && endPosition == other.endPosition;
		}

		public override bool Equals(object obj) {
			return (obj is TextPositionRange) && this.Equals((TextPositionRange)obj);
		}

		public override int GetHashCode() {
			return startPosition.GetHashCode() ^ (endPosition.GetHashCode() << 7);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}-{1}", startPosition, endPosition);
		}

		public static bool operator ==(TextPositionRange left, TextPositionRange right) { return left.Equals(right); }
		public static bool operator !=(TextPositionRange left, TextPositionRange right) { return !left.Equals(right); }
	}
}
