using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// An offset within a particular snapshot.
	/// </summary>
	public struct TextSnapshotOffset : IEquatable<TextSnapshotOffset> {

		private ITextSnapshot snapshot;
		private int offset;

		/// <summary>An offset that no longer exists.</summary>
		public static readonly TextSnapshotOffset Deleted = new TextSnapshotOffset(null, -1);

		/// <summary>Initializes a new instance of the <see cref="TextSnapshotOffset"/> structure.</summary>
		public TextSnapshotOffset(ITextSnapshot snapshot, int offset) {
			this.snapshot = snapshot;
			this.offset = offset;
		}

		/// <summary>Gets the snapshot.</summary>
		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		/// <summary>Gets the offset.</summary>
		public int Offset {
			get { return offset; }
		}

		/// <summary>Gets whether the offset has no snapshot or lies outside it.</summary>
		public bool IsDeleted {
			get { return snapshot == null || offset < 0 || offset > snapshot.Length; }
		}

		/// <summary>Gets the position of the offset.</summary>
		public TextPosition Position {
			get { return (this.IsDeleted ? TextPosition.Empty : snapshot.OffsetToPosition(offset)); }
		}

		/// <summary>Gets the character at the offset, or '\0' at the end.</summary>
		public char Character {
			get { return (!this.IsDeleted && offset < snapshot.Length ? snapshot[offset] : '\0'); }
		}

		/// <summary>Translates the offset to another snapshot of the same document.</summary>
		public TextSnapshotOffset TranslateTo(ITextSnapshot toSnapshot, TextOffsetTrackingMode trackingMode) {
			if (toSnapshot == null)
				throw new ArgumentNullException("toSnapshot");
			if (this.IsDeleted)
				return TextSnapshotOffset.Deleted;
			return new TextSnapshotOffset(toSnapshot, TextTranslator.TranslateOffset(snapshot, toSnapshot, offset, (trackingMode == TextOffsetTrackingMode.Positive)));
		}

		public bool Equals(TextSnapshotOffset other) {
			return snapshot == other.snapshot && offset == other.offset;
		}

		public override bool Equals(object obj) {
			return (obj is TextSnapshotOffset) && this.Equals((TextSnapshotOffset)obj);
		}

		public override int GetHashCode() {
			return offset ^ (snapshot != null ? snapshot.GetHashCode() : 0);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}@v{1}", offset, (snapshot != null ? snapshot.Version : -1));
		}

		public static bool operator ==(TextSnapshotOffset left, TextSnapshotOffset right) { return left.Equals(right); }
		public static bool operator !=(TextSnapshotOffset left, TextSnapshotOffset right) { return !left.Equals(right); }
	}
}
