namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents an AST node matched by a grammar term, with its optional label.
	/// </summary>
	public interface IAstNodeMatch {

		/// <summary>Gets or sets the label.</summary>
		string Label { get; set; }

		/// <summary>Gets or sets the node.</summary>
		IAstNode Node { get; set; }
	}
}
