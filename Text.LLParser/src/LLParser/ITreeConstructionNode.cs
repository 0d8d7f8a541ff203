namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Creates an AST node from the matches of a production.
	/// </summary>
	public interface ITreeConstructionNode {

		/// <summary>Creates the node.</summary>
		/// <param name="matches">The matches.</param>
		/// <returns>The node, or <see langword="null"/>.</returns>
		IAstNode CreateNode(IAstNodeMatchCollection matches);

		/// <summary>Gets whether the node made is a list whose children are used in its place.</summary>
		bool IsList { get; }

		/// <summary>Returns the EBNF text of the node.</summary>
		/// <returns>The EBNF text.</returns>
		string ToEbnfString();
	}
}
