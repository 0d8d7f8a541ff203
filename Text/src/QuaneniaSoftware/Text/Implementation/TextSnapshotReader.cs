/*
 * Moves through a snapshot by character and by token, with the buffer reader's Offset as the only
 * position. Character calls go straight to the buffer reader. Token calls map the offset to an
 * index in the snapshot's token list, then set Offset to a token's start or end. The mapping uses
 * a binary search for the token containing the offset, or a forward scan when the offset lies in a
 * gap between tokens, so the list must be sorted by offset and its tokens must not overlap.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ITextSnapshotReader"/>. Tokens come from the document language's lexer, which lexes the
	/// whole snapshot once; the token at the end of the snapshot is the last token.
	/// </summary>
	public class TextSnapshotReader : ITextSnapshotReader {

		private TextSnapshot snapshot;
		private TextSnapshotBufferReader bufferReader;
		private List<IToken> tokens;

		/// <summary>Initializes a reader at an offset of a snapshot.</summary>
		public TextSnapshotReader(TextSnapshot snapshot, int offset) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			this.snapshot = snapshot;
			this.bufferReader = new TextSnapshotBufferReader(snapshot, offset);
		}

		private List<IToken> Tokens {
			get {
				// Lexing runs only on the first token query, and the list is kept for the reader's
				// life.
				if (tokens == null)
					tokens = snapshot.GetTokens();
				return tokens;
			}
		}

		/// <summary>Returns the index of the token holding the offset (the last token at the end), or -1.</summary>
		private int GetTokenIndex(int offset) {
			List<IToken> list = this.Tokens;
			if (list.Count == 0)
				return -1;
			// At or past the end no token contains the offset, so the last token stands in. This
			// lets reverse moves start from the snapshot end.
			if (offset >= snapshot.Length)
				return list.Count - 1;
			// Binary search over half-open ranges: with tokens [0,3) [3,5) [7,9), offset 4 gives
			// 1, and gap offset 6 ends the loop and gives -1.
			int low = 0;
			int high = list.Count - 1;
			while (low <= high) {
				int middle = (low + high) / 2;
				IToken token = list[middle];
				if (offset < token.StartOffset)
					high = middle - 1;
				else if (offset >= token.EndOffset)
					low = middle + 1;
				else
					return middle;
			}
			return -1;
		}

		/// <summary>Returns the index of the first token that starts at or after the offset.</summary>
		private int GetNextTokenIndex(int offset) {
			List<IToken> list = this.Tokens;
			int index = 0;
			// Linear scan: with the tokens above, offset 6 gives 2, and an offset past every start
			// gives Count.
			while (index < list.Count && list[index].StartOffset < offset)
				index++;
			return index;
		}

		/// <summary>Returns the index of the token the reader is on, or of the last token that ends at or before the offset.</summary>
		private int GetCurrentOrPreviousIndex() {
			int index = this.GetTokenIndex(this.Offset);
			if (index >= 0)
				return index;
			// In a gap, the index before the next token is the last token ending at or before the
			// offset. For offset 6 that is 1, and it is -1 when no token comes earlier.
			return this.GetNextTokenIndex(this.Offset) - 1;
		}

		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public ISyntaxLanguage Language {
			get {
				// Null when the snapshot's document is not an ICodeDocument.
				ICodeDocument document = snapshot.Document as ICodeDocument;
				return (document != null ? document.Language : null);
			}
		}

		public ITextBufferReader BufferReader {
			get { return bufferReader; }
		}

		public int Offset {
			get { return bufferReader.Offset; }
			set { bufferReader.Offset = value; }
		}

		public TextPosition Position {
			get { return bufferReader.Position; }
		}

		public ITextSnapshotLine SnapshotLine {
			get { return snapshot.Lines[snapshot.Lines.IndexOf(this.Offset)]; }
		}

		public IToken Token {
			get {
				int index = this.GetTokenIndex(this.Offset);
				return (index >= 0 ? this.Tokens[index] : null);
			}
		}

		public string TokenText {
			get {
				IToken token = this.Token;
				return (token != null ? snapshot.GetSubstring(token.StartOffset, token.Length) : null);
			}
		}

		public bool IsAtSnapshotEnd {
			get { return this.Offset >= snapshot.Length; }
		}

		public bool IsAtSnapshotLineStart {
			get { return this.Offset == this.SnapshotLine.StartOffset; }
		}

		public bool IsAtSnapshotLineEnd {
			get { return this.Offset == this.SnapshotLine.EndOffset; }
		}

		public bool IsAtTokenStart {
			get {
				IToken token = this.Token;
				return token != null && token.StartOffset == this.Offset;
			}
		}

		public char PeekCharacter() {
			return bufferReader.Peek();
		}

		public char PeekCharacterReverse() {
			return bufferReader.PeekReverse();
		}

		public char ReadCharacter() {
			return bufferReader.Read();
		}

		public char ReadCharacterReverse() {
			return bufferReader.ReadReverse();
		}

		public IToken PeekToken() {
			int index = this.GetTokenIndex(this.Offset);
			// Inside a token the next one is index + 1; in a gap it is the first token after the
			// offset. Both return null past the last token.
			int next = (index >= 0 ? index + 1 : this.GetNextTokenIndex(this.Offset));
			return (next < this.Tokens.Count ? this.Tokens[next] : null);
		}

		public IToken PeekTokenReverse() {
			int index = this.GetTokenIndex(this.Offset);
			// If the offset is inside a token but past its start, that token is the one behind the
			// reader. At offset 3 the search instead falls through to token [0,3).
			if (index >= 0 && this.Tokens[index].StartOffset < this.Offset)
				return this.Tokens[index];
			int previous = (index >= 0 ? index - 1 : this.GetNextTokenIndex(this.Offset) - 1);
			return (previous >= 0 ? this.Tokens[previous] : null);
		}

		public IToken ReadToken() {
			if (this.IsAtSnapshotEnd)
				return null;
			int index = this.GetTokenIndex(this.Offset);
			// In a gap the reader skips ahead: offset 6 reads [7,9) and leaves Offset at 9.
			if (index < 0) {
				index = this.GetNextTokenIndex(this.Offset);
				if (index >= this.Tokens.Count)
					return null;
			}
			IToken token = this.Tokens[index];
			this.Offset = token.EndOffset;
			return token;
		}

		public IToken ReadTokenReverse() {
			IToken token = this.PeekTokenReverse();
			if (token != null)
				this.Offset = token.StartOffset;
			return token;
		}

		public bool GoToCurrentTokenStart() {
			IToken token = this.Token;
			// Returns false in a gap, where no token holds the offset.
			if (token == null)
				return false;
			this.Offset = token.StartOffset;
			return true;
		}

		public bool GoToNextToken() {
			IToken token = this.PeekToken();
			if (token == null)
				return false;
			this.Offset = token.StartOffset;
			return true;
		}

		public bool GoToNextToken(int count) {
			// Stops at the first step that fails, leaving the reader on the last token reached.
			for (int index = 0; index < count; index++) {
				if (!this.GoToNextToken())
					return false;
			}
			return true;
		}

		public bool GoToPreviousToken() {
			int index = this.GetCurrentOrPreviousIndex();
			// In a gap the preceding token counts as current, so offset 6 moves to 3, while offset
			// 4 inside [3,5) moves to 0.
			if (this.GetTokenIndex(this.Offset) < 0)
				index++;
			if (index - 1 < 0)
				return false;
			this.Offset = this.Tokens[index - 1].StartOffset;
			return true;
		}

		public bool GoToPreviousToken(int count) {
			for (int index = 0; index < count; index++) {
				if (!this.GoToPreviousToken())
					return false;
			}
			return true;
		}

		public bool GoToNextTokenWithId(params int[] ids) {
			int start = this.Offset;
			while (this.GoToNextToken()) {
				// After the move the reader sits at the token's start, so Token returns that
				// token; only its Id is compared.
				if (Array.IndexOf(ids, this.Token.Id) >= 0)
					return true;
			}
			// Restoring the start means a failed search leaves the reader where it was.
			this.Offset = start;
			return false;
		}

		public bool GoToPreviousTokenWithId(params int[] ids) {
			int start = this.Offset;
			while (this.GoToPreviousToken()) {
				if (Array.IndexOf(ids, this.Token.Id) >= 0)
					return true;
			}
			this.Offset = start;
			return false;
		}
	}
}
