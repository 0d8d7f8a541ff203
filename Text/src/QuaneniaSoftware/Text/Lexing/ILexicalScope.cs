namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A start/end pair of patterns that enters and leaves a lexical state.
	/// </summary>
	public interface ILexicalScope {

		/// <summary>Gets the lexical state the scope enters.</summary>
		ILexicalState LexicalState { get; }
	}
}
