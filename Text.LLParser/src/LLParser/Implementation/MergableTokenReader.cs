using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A token reader that reads the tokens of a mergable lexer, with look-ahead and a position stack.
	/// </summary>
	/// <remarks>
	/// Derived readers filter tokens by overriding <see cref="GetNextToken"/>; while that runs,
	/// <see cref="IsAtEnd"/> tells whether the lexer has reached the end of the text.
	/// </remarks>
	public class MergableTokenReader : ITokenReader {

		private const int DocumentEndTokenId = -1;

		private int fillDepth;
		private int index;
		private bool isLexerAtEnd;
		private readonly Stack<int> positions = new Stack<int>();
		private readonly ITextBufferReader reader;
		private readonly IMergableLexer rootLexer;
		private ILexicalScopeStateNode scopeState;
		private readonly int startOffset;
		private readonly List<IToken> tokens = new List<IToken>();

		/// <summary>Initializes a new instance of the <see cref="MergableTokenReader"/> class.</summary>
		/// <param name="reader">The text reader, at the offset where reading starts.</param>
		/// <param name="rootLexer">The lexer.</param>
		public MergableTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) {
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (rootLexer == null)
				throw new ArgumentNullException("rootLexer");
			this.reader = reader;
			this.rootLexer = rootLexer;
			this.startOffset = reader.Offset;
		}

		/// <summary>Returns the next token of the lexer.</summary>
		/// <returns>The token, or <see langword="null"/> at the end of the text.</returns>
		protected virtual IToken GetNextToken() {
			if (isLexerAtEnd)
				return null;
			IToken token = rootLexer.GetNextToken(reader, ref scopeState);
			if ((token == null) || (token.Id == DocumentEndTokenId))
				isLexerAtEnd = true;
			return token;
		}

		private IToken GetToken(int tokenIndex) {
			if (tokenIndex < 0)
				return null;
			fillDepth++;
			try {
				while ((tokens.Count <= tokenIndex) && !isLexerAtEnd) {
					IToken token = this.GetNextToken();
					if ((token == null) || (token.Id == DocumentEndTokenId))
						break;
					tokens.Add(token);
				}
			}
			finally {
				fillDepth--;
			}
			return (tokenIndex < tokens.Count ? tokens[tokenIndex] : null);
		}

		/// <summary>Consumes the look-ahead token.</summary>
		public void Advance() {
			if (this.GetToken(index) != null)
				index++;
		}

		/// <summary>Advances until the look-ahead token has the id.</summary>
		/// <param name="tokenId">The token id.</param>
		/// <returns>Whether a token with the id was found before the end.</returns>
		public bool AdvanceTo(int tokenId) {
			return this.AdvanceTo(new int[] { tokenId });
		}

		/// <summary>Advances until the look-ahead token has one of the ids.</summary>
		/// <param name="tokenIds">The token ids.</param>
		/// <returns>Whether a token with one of the ids was found before the end.</returns>
		public bool AdvanceTo(params int[] tokenIds) {
			if (tokenIds == null)
				throw new ArgumentNullException("tokenIds");
			for (IToken token = this.GetToken(index); token != null; token = this.GetToken(index)) {
				if (Array.IndexOf(tokenIds, token.Id) >= 0)
					return true;
				index++;
			}
			return false;
		}

		/// <summary>Returns whether the next tokens have the ids, in order.</summary>
		/// <param name="tokenIds">The token ids.</param>
		/// <returns>Whether the next tokens have the ids.</returns>
		public bool AreNext(params int[] tokenIds) {
			if (tokenIds == null)
				throw new ArgumentNullException("tokenIds");
			for (int i = 0; i < tokenIds.Length; i++) {
				IToken token = this.GetToken(index + i);
				if ((token == null) || (token.Id != tokenIds[i]))
					return false;
			}
			return true;
		}

		/// <summary>Returns a look-ahead token; 1 is the next token.</summary>
		/// <param name="count">The look-ahead distance, from 1.</param>
		/// <returns>The token, or <see langword="null"/> past the end.</returns>
		public IToken GetLookAheadToken(int count) {
			return this.GetToken(index + count - 1);
		}

		/// <summary>Returns the text of a token.</summary>
		/// <param name="token">The token.</param>
		/// <returns>The text, or <see langword="null"/> for no token.</returns>
		public string GetTokenText(IToken token) {
			if (token == null)
				return null;
			return reader.GetSubstring(token.StartOffset, token.Length);
		}

		/// <summary>Moves the reader back to its first token.</summary>
		public void Initialize() {
			index = 0;
			positions.Clear();
		}

		/// <summary>
		/// Gets whether the reader is at the end of the tokens; while <see cref="GetNextToken"/> runs, whether the
		/// lexer is at the end of the text.
		/// </summary>
		public bool IsAtEnd {
			get {
				if (fillDepth > 0)
					return isLexerAtEnd;
				return this.GetToken(index) == null;
			}
		}

		/// <summary>Gets the next token, which has not been consumed yet.</summary>
		public IToken LookAheadToken {
			get { return this.GetToken(index); }
		}

		/// <summary>Gets the offset where the look-ahead token starts, or where the last token ends at the end.</summary>
		public int Offset {
			get {
				IToken token = this.GetToken(index);
				if (token != null)
					return token.StartOffset;
				token = this.Token;
				return (token != null ? token.EndOffset : startOffset);
			}
		}

		/// <summary>Returns the position of an offset.</summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The position.</returns>
		public TextPosition OffsetToPosition(int offset) {
			reader.Push();
			try {
				reader.Offset = offset;
				return reader.Position;
			}
			finally {
				reader.Pop();
			}
		}

		/// <summary>Goes back to the position saved by the last <see cref="Push"/>.</summary>
		/// <returns>Whether there was a saved position.</returns>
		public bool Pop() {
			if (positions.Count == 0)
				return false;
			index = positions.Pop();
			return true;
		}

		/// <summary>Saves the current position.</summary>
		public void Push() {
			positions.Push(index);
		}

		/// <summary>Gets the last consumed token.</summary>
		public IToken Token {
			get { return (index > 0 ? this.GetToken(index - 1) : null); }
		}
	}
}
