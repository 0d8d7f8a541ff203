using QuaneniaSoftware.Text.Searching;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// An unchanging copy of a document's text at one version.
	/// </summary>
	public interface ITextSnapshot {

		/// <summary>Gets the document the snapshot belongs to.</summary>
		ITextDocument Document { get; }

		/// <summary>Gets the version number; each change adds one.</summary>
		int Version { get; }

		/// <summary>Gets the character at an offset.</summary>
		char this[int offset] { get; }

		/// <summary>Gets the number of characters.</summary>
		int Length { get; }

		/// <summary>Gets the whole text.</summary>
		string Text { get; }

		/// <summary>Gets the lines of the snapshot.</summary>
		ITextSnapshotLineCollection Lines { get; }

		/// <summary>Gets a range covering the whole snapshot.</summary>
		TextSnapshotRange SnapshotRange { get; }

		/// <summary>Gets the snapshot that follows this one, or <see langword="null"/> if this is the newest.</summary>
		ITextSnapshot NextSnapshot { get; }

		/// <summary>Gets the change that turned this snapshot into <see cref="NextSnapshot"/>.</summary>
		ITextChange NextChange { get; }

		/// <summary>Returns the text of a span.</summary>
		string GetSubstring(int offset, int length);

		/// <summary>Returns the text of a span with its line ends written as <paramref name="lineTerminator"/>.</summary>
		string GetSubstring(int offset, int length, LineTerminator lineTerminator);

		/// <summary>Returns the text of a range.</summary>
		string GetSubstring(TextRange textRange);

		/// <summary>Returns the text of a range with its line ends written as <paramref name="lineTerminator"/>.</summary>
		string GetSubstring(TextRange textRange, LineTerminator lineTerminator);

		/// <summary>Returns the whole text with its line ends written as <paramref name="lineTerminator"/>.</summary>
		string GetText(LineTerminator lineTerminator);

		/// <summary>Returns a reader placed at an offset.</summary>
		ITextSnapshotReader GetReader(int offset);

		/// <summary>Returns a reader placed at a position.</summary>
		ITextSnapshotReader GetReader(TextPosition position);

		/// <summary>Creates a text change based on this snapshot.</summary>
		ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options);

		/// <summary>Converts an offset to a position.</summary>
		TextPosition OffsetToPosition(int offset);

		/// <summary>Converts a position to an offset.</summary>
		int PositionToOffset(TextPosition position);

		/// <summary>Converts an offset range to a position range.</summary>
		TextPositionRange TextRangeToPositionRange(TextRange textRange);

		/// <summary>Finds the next match of the search options, starting at an offset.</summary>
		ISearchResultSet FindNext(ISearchOptions options, int startOffset, bool canWrap, TextRange searchRange);

		/// <summary>Finds every match of the search options.</summary>
		ISearchResultSet FindAll(ISearchOptions options, TextRange searchRange);
	}
}
