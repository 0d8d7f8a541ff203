/*
 * Represents one line of a snapshot using only the snapshot and a zero-based line index. Every
 * offset is recomputed on each access from the snapshot's LineStarts array. PreviousLine and
 * NextLine build new objects, and Equals compares snapshot and index, so those copies are equal to
 * any other object for the same line.
 */
namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// A line of a <see cref="TextSnapshot"/>.
	/// </summary>
	internal class TextSnapshotLine : ITextSnapshotLine {

		private TextSnapshot snapshot;
		private int index;

		internal TextSnapshotLine(TextSnapshot snapshot, int index) {
			this.snapshot = snapshot;
			this.index = index;
		}

		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public int Index {
			get { return index; }
		}

		public int StartOffset {
			get { return snapshot.LineStarts[index]; }
		}

		public int EndOffset {
			get { return (index + 1 < snapshot.LineStarts.Length ? snapshot.LineStarts[index + 1] - 1 : snapshot.Length); }
		}

		public int EndOffsetIncludingLineTerminator {
			get { return (index + 1 < snapshot.LineStarts.Length ? snapshot.LineStarts[index + 1] : snapshot.Length); }
		}

		public int Length {
			get { return this.EndOffset - this.StartOffset; }
		}

		public int LengthIncludingLineTerminator {
			get { return this.EndOffsetIncludingLineTerminator - this.StartOffset; }
		}

		public TextRange TextRange {
			get { return new TextRange(this.StartOffset, this.EndOffset); }
		}

		public TextSnapshotRange SnapshotRange {
			get { return new TextSnapshotRange(snapshot, this.TextRange); }
		}

		public string Text {
			get { return snapshot.GetSubstring(this.StartOffset, this.Length); }
		}

		public int FirstNonWhitespaceOffset {
			get {
				int offset = this.StartOffset;
				int end = this.EndOffset;
				// The scan stops at EndOffset, so an empty or all-whitespace line returns
				// EndOffset rather than an offset on the next line.
				while (offset < end && char.IsWhiteSpace(snapshot[offset]))
					offset++;
				return offset;
			}
		}

		public ITextSnapshotLine PreviousLine {
			// Returns null on the first line; NextLine likewise returns null on the last.
			get { return (index > 0 ? new TextSnapshotLine(snapshot, index - 1) : null); }
		}

		public ITextSnapshotLine NextLine {
			get { return (index + 1 < snapshot.LineStarts.Length ? new TextSnapshotLine(snapshot, index + 1) : null); }
		}

		public override bool Equals(object obj) {
			TextSnapshotLine other = obj as TextSnapshotLine;
			return other != null && other.snapshot == snapshot && other.index == index;
		}

		public override int GetHashCode() {
			return snapshot.GetHashCode() ^ index;
		}

		public override string ToString() {
			return "Line " + index + ": " + this.Text;
		}
	}
}
