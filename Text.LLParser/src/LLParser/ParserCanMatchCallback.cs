namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Decides whether a grammar term can match at the current state.
	/// </summary>
	/// <param name="state">The parser state.</param>
	/// <returns>Whether the term can match.</returns>
	public delegate bool ParserCanMatchCallback(IParserState state);
}
