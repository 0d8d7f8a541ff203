using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// A lexer target that lexes from the start and keeps every token.
	/// </summary>
	internal class TokenCollectingLexerTarget : ILexerTarget {

		private List<IToken> tokens;

		internal TokenCollectingLexerTarget(List<IToken> tokens) {
			this.tokens = tokens;
		}

		public ILexerContext OnPreParse(ref int startOffset) {
			startOffset = 0;
			return null;
		}

		public bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState) {
			tokens.Add(token);
			return true;
		}

		public void OnPostParse(int endOffset) {}
	}
}
