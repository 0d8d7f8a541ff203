namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A line of a snapshot.
	/// </summary>
	public interface ITextSnapshotLine {

		/// <summary>Gets the snapshot the line is in.</summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>Gets the zero-based line index.</summary>
		int Index { get; }

		/// <summary>Gets the offset of the first character.</summary>
		int StartOffset { get; }

		/// <summary>Gets the offset just after the last character, before the line terminator.</summary>
		int EndOffset { get; }

		/// <summary>Gets the offset just after the line terminator.</summary>
		int EndOffsetIncludingLineTerminator { get; }

		/// <summary>Gets the number of characters, without the line terminator.</summary>
		int Length { get; }

		/// <summary>Gets the number of characters, with the line terminator.</summary>
		int LengthIncludingLineTerminator { get; }

		/// <summary>Gets the offset range, without the line terminator.</summary>
		TextRange TextRange { get; }

		/// <summary>Gets the snapshot range, without the line terminator.</summary>
		TextSnapshotRange SnapshotRange { get; }

		/// <summary>Gets the text, without the line terminator.</summary>
		string Text { get; }

		/// <summary>Gets the offset of the first non-whitespace character, or <see cref="EndOffset"/>.</summary>
		int FirstNonWhitespaceOffset { get; }

		/// <summary>Gets the line before, or <see langword="null"/>.</summary>
		ITextSnapshotLine PreviousLine { get; }

		/// <summary>Gets the line after, or <see langword="null"/>.</summary>
		ITextSnapshotLine NextLine { get; }
	}
}
