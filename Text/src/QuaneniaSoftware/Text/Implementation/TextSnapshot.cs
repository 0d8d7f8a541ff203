/*
 * Represents the fixed text of one document version and the queries on it. The constructor indexes
 * each line start once, and offset and position conversions binary-search that array; the Lines
 * collection is built on first use. Each snapshot links to the next through SetNext, called by
 * TextDocument when a change is applied, and CreateTextChange starts an edit based on this
 * version. Tokens from the document language's lexer are cached per snapshot and rebuilt when the
 * language differs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Searching.Implementation;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ITextSnapshot"/>: the text of one version, with line ends stored as '\n'.
	/// </summary>
	public class TextSnapshot : ITextSnapshot {

		private ITextDocument document;
		private int version;
		private string text;
		private int[] lineStarts;
		private TextSnapshotLineCollection lines;
		private ITextSnapshot nextSnapshot;
		private ITextChange nextChange;
		private List<IToken> tokens;
		private ISyntaxLanguage tokensLanguage;

		/// <summary>Initializes a snapshot of a document's text; line ends must already be '\n'.</summary>
		public TextSnapshot(ITextDocument document, int version, string text) {
			if (document == null)
				throw new ArgumentNullException("document");
			this.document = document;
			this.version = version;
			this.text = text ?? String.Empty;

			// For the text "ab", newline, "cd", newline the starts are 0, 3 and 6; a trailing line
			// end yields an empty last line, and empty text has one line starting at 0.
			List<int> starts = new List<int>();
			starts.Add(0);
			for (int index = 0; index < this.text.Length; index++) {
				if (this.text[index] == '\n')
					starts.Add(index + 1);
			}
			lineStarts = starts.ToArray();
		}

		/// <summary>Returns text with every "\r\n" and "\r" changed to "\n".</summary>
		public static string NormalizeLineTerminators(string text) {
			// A string without a carriage return is returned as is. CR LF pairs are replaced first
			// so each becomes one line end rather than two.
			if (text == null || text.IndexOf('\r') < 0)
				return text;
			return text.Replace("\r\n", "\n").Replace('\r', '\n');
		}

		/// <summary>Returns text with its "\n" line ends written as <paramref name="lineTerminator"/>.</summary>
		public static string ApplyLineTerminator(string text, LineTerminator lineTerminator) {
			// The text is expected to use '\n' already; any other terminator leaves it unchanged.
			switch (lineTerminator) {
				case LineTerminator.CarriageReturnNewline:
					return text.Replace("\n", "\r\n");
				case LineTerminator.CarriageReturn:
					return text.Replace('\n', '\r');
				default:
					return text;
			}
		}

		internal int[] LineStarts {
			get { return lineStarts; }
		}

		public ITextDocument Document {
			get { return document; }
		}

		public int Version {
			get { return version; }
		}

		public char this[int offset] {
			get { return text[offset]; }
		}

		public int Length {
			get { return text.Length; }
		}

		public string Text {
			get { return text; }
		}

		public ITextSnapshotLineCollection Lines {
			get {
				// Built on first use and then reused.
				if (lines == null)
					lines = new TextSnapshotLineCollection(this);
				return lines;
			}
		}

		public TextSnapshotRange SnapshotRange {
			get { return new TextSnapshotRange(this, 0, text.Length); }
		}

		public ITextSnapshot NextSnapshot {
			get { return nextSnapshot; }
		}

		public ITextChange NextChange {
			get { return nextChange; }
		}

		/// <summary>Links this snapshot to the one a change made from it.</summary>
		internal void SetNext(ITextChange change, ITextSnapshot snapshot) {
			nextChange = change;
			nextSnapshot = snapshot;
		}

		public string GetSubstring(int offset, int length) {
			return text.Substring(offset, length);
		}

		public string GetSubstring(int offset, int length, LineTerminator lineTerminator) {
			return ApplyLineTerminator(text.Substring(offset, length), lineTerminator);
		}

		public string GetSubstring(TextRange textRange) {
			TextRange range = textRange.NormalizedTextRange;
			return text.Substring(range.StartOffset, range.Length);
		}

		public string GetSubstring(TextRange textRange, LineTerminator lineTerminator) {
			return ApplyLineTerminator(this.GetSubstring(textRange), lineTerminator);
		}

		public string GetText(LineTerminator lineTerminator) {
			return ApplyLineTerminator(text, lineTerminator);
		}

		public ITextSnapshotReader GetReader(int offset) {
			return new TextSnapshotReader(this, offset);
		}

		public ITextSnapshotReader GetReader(TextPosition position) {
			return new TextSnapshotReader(this, this.PositionToOffset(position));
		}

		public ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options) {
			return new TextChange(this, type, options);
		}

		/// <summary>Returns the index of the line holding an offset.</summary>
		internal int GetLineIndex(int offset) {
			if (offset <= 0)
				return 0;
			int index = Array.BinarySearch(lineStarts, offset);
			return (index >= 0 ? index : ~index - 1);
		}

		public TextPosition OffsetToPosition(int offset) {
			// Out-of-range offsets are clamped to the text rather than throwing.
			offset = Math.Max(0, Math.Min(offset, text.Length));
			int line = this.GetLineIndex(offset);
			return new TextPosition(line, offset - lineStarts[line]);
		}

		public int PositionToOffset(TextPosition position) {
			// Positions are clamped, not rejected: a negative line maps to 0, a line past the last
			// to the end of the text.
			if (position.Line < 0)
				return 0;
			if (position.Line >= lineStarts.Length)
				return text.Length;
			int start = lineStarts[position.Line];
			int end = (position.Line + 1 < lineStarts.Length ? lineStarts[position.Line + 1] - 1 : text.Length);
			return start + Math.Max(0, Math.Min(position.Character, end - start));
		}

		public TextPositionRange TextRangeToPositionRange(TextRange textRange) {
			return new TextPositionRange(this.OffsetToPosition(textRange.StartOffset), this.OffsetToPosition(textRange.EndOffset));
		}

		public ISearchResultSet FindNext(ISearchOptions options, int startOffset, bool canWrap, TextRange searchRange) {
			return TextSearcher.FindNext(this, options, startOffset, canWrap, searchRange);
		}

		public ISearchResultSet FindAll(ISearchOptions options, TextRange searchRange) {
			return TextSearcher.FindAll(this, options, searchRange);
		}

		/// <summary>
		/// Returns the tokens of the whole snapshot made by the document language's lexer (cached until the language
		/// changes), or an empty list when there is no lexer.
		/// </summary>
		internal List<IToken> GetTokens() {
			ICodeDocument codeDocument = document as ICodeDocument;
			ISyntaxLanguage language = (codeDocument != null ? codeDocument.Language : null);
			// The cache is valid only for the language it was built with.
			if (tokens != null && tokensLanguage == language)
				return tokens;
			List<IToken> result = new List<IToken>();
			ILexer lexer = language.GetLexer();
			// Empty text skips the lexer and caches an empty list.
			if (lexer != null && text.Length > 0)
				lexer.Parse(this.SnapshotRange, new TokenCollectingLexerTarget(result));
			tokens = result;
			tokensLanguage = language;
			return result;
		}

		/// <summary>Returns the version and text length.</summary>
		public override string ToString() {
			// Version 3 with 12 characters prints as Snapshot v3 (12 chars).
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Snapshot v{0} ({1} chars)", version, text.Length);
		}
	}
}
