namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents an AST node seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableAstNode {

		/// <summary>Gets the end offset.</summary>
		int? EndOffset { get; }

		/// <summary>Gets the start offset.</summary>
		int? StartOffset { get; }

		/// <summary>Gets the text of the node's tree.</summary>
		string TreeString { get; }

		/// <summary>Gets the value.</summary>
		string Value { get; }
	}
}
