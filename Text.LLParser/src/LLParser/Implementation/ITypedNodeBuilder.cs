namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Fills members of an AST node of type <typeparamref name="T"/> from the matches of a production.
	/// </summary>
	/// <typeparam name="T">The AST node type.</typeparam>
	public interface ITypedNodeBuilder<T> {

		/// <summary>Returns the EBNF text of the builder.</summary>
		/// <returns>The EBNF text.</returns>
		string GetEbnfString();

		/// <summary>Fills the node from the matches.</summary>
		/// <param name="node">The node.</param>
		/// <param name="matches">The matches.</param>
		void InitializeNode(T node, IAstNodeMatchCollection matches);
	}
}
