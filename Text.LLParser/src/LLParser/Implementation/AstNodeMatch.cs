namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents an AST node matched by a grammar term.
	/// </summary>
	public class AstNodeMatch : IAstNodeMatch {

		/// <summary>Gets or sets the label.</summary>
		public string Label { get; set; }

		/// <summary>Gets or sets the node.</summary>
		public IAstNode Node { get; set; }
	}
}
