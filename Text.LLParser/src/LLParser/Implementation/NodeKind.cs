namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Specifies the kind of a grammar node.
	/// </summary>
	public enum NodeKind {
		/// <summary>A non-terminal.</summary>
		NonTerminal,
		/// <summary>A terminal within an EBNF expression.</summary>
		EbnfTerminal,
		/// <summary>A non-terminal within an EBNF expression.</summary>
		EbnfNonTerminal,
		/// <summary>A sequence of terms.</summary>
		EbnfConcatenation,
		/// <summary>A choice between productions.</summary>
		EbnfAlternation,
		/// <summary>A repeated term.</summary>
		EbnfQuantifier,
		/// <summary>A production with its tree construction.</summary>
		EbnfProduction,
		/// <summary>A terminal.</summary>
		Terminal,
	}
}
