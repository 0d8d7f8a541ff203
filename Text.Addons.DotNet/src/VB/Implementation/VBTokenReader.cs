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

		private IToken pendingToken;

		/// <summary>
		/// Initializes a new instance of the <see cref="VBTokenReader"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
		public VBTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader, rootLexer) {
		}

		private void ConsumeToLineTerminator() {
			// Reads on from the lexer, not from the parser's look-ahead buffer: spacing up to a line terminator is
			// consumed with the terminator (an implicit continuation); any other token is kept for the next read.
			IToken lookAhead = base.GetNextToken();
			while ((lookAhead != null) && (lookAhead.Id == WhitespaceTokenId))
				lookAhead = base.GetNextToken();
			if ((lookAhead != null) && (lookAhead.Id != LineTerminatorTokenId))
				pendingToken = lookAhead;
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
			IToken token = this.pendingToken ?? base.GetNextToken();
			this.pendingToken = null;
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
