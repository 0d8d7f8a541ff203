namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A pair of pattern groups: the start group enters the scope's lexical state from its parent state, the end group leaves it.
	/// </summary>
	public class DynamicLexicalScope : ILexicalScope {

		private DynamicLexicalState lexicalState;
		private bool isAncestorEndScopeCheckEnabled = true;

		/// <summary>Initializes a new instance of the <see cref="DynamicLexicalScope"/> class.</summary>
		public DynamicLexicalScope() {}

		/// <summary>Gets or sets the group that enters the state.</summary>
		public DynamicLexicalPatternGroup StartLexicalPatternGroup { get; set; }

		/// <summary>Gets or sets the group that leaves the state.</summary>
		public DynamicLexicalPatternGroup EndLexicalPatternGroup { get; set; }

		/// <summary>Gets or sets whether, inside the state, the end patterns of enclosing scopes are checked too (default true).</summary>
		public bool IsAncestorEndScopeCheckEnabled {
			get { return isAncestorEndScopeCheckEnabled; }
			set { isAncestorEndScopeCheckEnabled = value; }
		}

		/// <summary>Gets the state the scope enters (set when the scope is added to a state's scopes).</summary>
		public DynamicLexicalState LexicalState {
			get { return lexicalState; }
			internal set { lexicalState = value; }
		}

		ILexicalState ILexicalScope.LexicalState {
			get { return lexicalState; }
		}
	}
}
