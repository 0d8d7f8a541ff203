#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents a token reader for <see cref="VBParser"/>.
	/// </summary>
	public class VBTokenReader : MergableTokenReader {
		private const int DocumentEndTokenId = -1;
		private const int WhitespaceTokenId = 11000;
		private const int LineTerminatorTokenId = 11001;
		private const int LineContinuationTokenId = 11002;
		private const int ImplicitContinuationTokenId1 = 11003;
		private const int ImplicitContinuationTokenId2 = 11005;
		private const int ImplicitContinuationTokenId3 = 11009;
		private const int ImplicitContinuationTokenId4 = 11012;
		private const int ImplicitContinuationTokenId5 = 11213;
		private const int FirstCommentTokenId = 11017;
		private const int LastCommentTokenId = 11021;
		private const int FirstDirectiveTokenId = 11229;
		private const int LastDirectiveTokenId = 11239;

		/// <summary>
		/// Initializes a new instance of the <see cref="VBTokenReader"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
		public VBTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader, rootLexer) {
		}

		private void ConsumeToLineTerminator() {
			// Stays int.MinValue unless only spacing precedes a line terminator.
			int terminatorOffset = int.MinValue;
			this.Push();
			try {
				while (!base.IsAtEnd) {
					base.Advance();
					IToken lookAhead = base.LookAheadToken;
					if (lookAhead == null)
						return;
					if (lookAhead.Id == LineTerminatorTokenId) {
						terminatorOffset = lookAhead.StartOffset;
						break;
					}
					if (lookAhead.Id != WhitespaceTokenId)
						return;
				}
			}
			finally {
				// Pop runs on every exit, so an early return leaves the reader where it started
				// and consumes nothing.
				this.Pop();
			}

			if (terminatorOffset != int.MinValue) {
				// Only the spacing is consumed, so the line terminator becomes the next token;
				// e.g. with the terminator at offset 40, advance stops once the look-ahead starts
				// at 40.
				while (base.LookAheadToken.StartOffset < terminatorOffset)
					base.Advance();
			}
		}

		private void ConsumeToEndOfLogicalLine() {
			bool isContinued = false;
			while (true) {
				IToken token = base.GetNextToken();
				if (token == null)
					return;
				switch (token.Id) {
					case LineTerminatorTokenId:
						// A preceding continuation makes this break part of the same logical line.
						if (!isContinued)
							return;
						isContinued = false;
						break;
					case LineContinuationTokenId:
						isContinued = true;
						break;
				}
				if (token.Id == DocumentEndTokenId)
					return;
			}
		}

		/// <summary>
		/// Gets the next token from the lexer.
		/// </summary>
		/// <returns>An <see cref="IToken"/> instance representing the token or null if there are no more tokens.</returns>
		protected override IToken GetNextToken() {
			IToken token = base.GetNextToken();
			while (!base.IsAtEnd) {
				int id = token.Id;

				if ((id == WhitespaceTokenId) || ((id >= FirstCommentTokenId) && (id <= LastCommentTokenId))) {
					token = base.GetNextToken();
					continue;
				}

				// A continuation is already read, so the scan ends at the line break after it. A
				// directive drops its whole logical line.
				if ((id == LineContinuationTokenId) || ((id >= FirstDirectiveTokenId) && (id <= LastDirectiveTokenId))) {
					ConsumeToEndOfLogicalLine();
					token = base.GetNextToken();
					continue;
				}

				switch (id) {
					case ImplicitContinuationTokenId1:
					case ImplicitContinuationTokenId2:
					case ImplicitContinuationTokenId3:
					case ImplicitContinuationTokenId4:
					case ImplicitContinuationTokenId5:
						ConsumeToLineTerminator();
						break;
				}
				return token;
			}
			// At the end the token is returned unfiltered.
			return token;
		}
	}
}
