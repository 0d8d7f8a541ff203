namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Where a lexer resumes: the scope state at the restart offset.
	/// </summary>
	public interface ILexerContext {

		/// <summary>Gets the scope state, or <see langword="null"/> for the default state.</summary>
		ILexicalScopeStateNode ScopeState { get; }
	}
}
