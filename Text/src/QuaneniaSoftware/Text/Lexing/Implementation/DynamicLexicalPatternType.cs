namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// How the patterns of a <see cref="DynamicLexicalPatternGroup"/> are read.
	/// </summary>
	public enum DynamicLexicalPatternType {
		/// <summary>Each pattern is a whitespace-separated list of literal texts.</summary>
		Explicit,
		/// <summary>Each pattern is a regular expression, where <c>{Name}</c> names a lexical macro.</summary>
		Regex,
		/// <summary>The same as <see cref="Regex"/>.</summary>
		RegularExpression = Regex,
	}
}
