namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A node of the stack of lexical states and scopes a lexer is in.
	/// </summary>
	public interface ILexicalScopeStateNode {

		/// <summary>Gets or sets the scope that entered <see cref="LexicalState"/>, or <see langword="null"/> at the root.</summary>
		ILexicalScope LexicalScope { get; set; }

		/// <summary>Gets or sets the lexical state.</summary>
		ILexicalState LexicalState { get; set; }

		/// <summary>Gets or sets the node of the enclosing state.</summary>
		ILexicalScopeStateNode Parent { get; set; }
	}
}
