namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Builds the AST while a parse runs.
	/// </summary>
	public interface IAstNodeBuilder {

		/// <summary>Gets the matches of the production being parsed.</summary>
		IAstNodeMatchCollection Matches { get; }

		/// <summary>Gets the root node.</summary>
		IAstNode RootNode { get; }
	}
}
