namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents an AST node match seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableAstNodeMatch {

		/// <summary>Gets the label.</summary>
		string Label { get; }

		/// <summary>Gets the node.</summary>
		IDebuggableAstNode Node { get; }
	}
}
