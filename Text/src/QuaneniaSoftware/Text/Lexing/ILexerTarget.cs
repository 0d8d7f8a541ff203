namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Receives the tokens a lexer makes.
	/// </summary>
	public interface ILexerTarget {

		/// <summary>
		/// Called before lexing; the target may move <paramref name="startOffset"/> back to a safe restart point and
		/// returns the context (scope state) to resume in, or <see langword="null"/> to start in the default state.
		/// </summary>
		ILexerContext OnPreParse(ref int startOffset);

		/// <summary>Called for each token with the scope state after it; returns false to stop lexing.</summary>
		bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState);

		/// <summary>Called after lexing with the offset where it stopped.</summary>
		void OnPostParse(int endOffset);
	}
}
