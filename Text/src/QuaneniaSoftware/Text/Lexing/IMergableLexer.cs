namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A lexer that reads one token at a time from a text buffer reader, so token readers (and other lexers) can drive it.
	/// </summary>
	public interface IMergableLexer : ILexer {

		/// <summary>
		/// Reads the token at the reader's offset and moves the reader past it. <paramref name="scopeState"/> is the
		/// state to lex in (<see langword="null"/> for the default state) and is updated to the state after the token.
		/// Returns <see langword="null"/> at the end of the buffer.
		/// </summary>
		IToken GetNextToken(ITextBufferReader reader, ref ILexicalScopeStateNode scopeState);
	}
}
