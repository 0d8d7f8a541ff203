namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents the result of an LL parse: the AST, and the errors with the snapshot they refer to.
	/// </summary>
	public interface ILLParseData : IParseData, IParseErrorProvider {

		/// <summary>Gets the root node of the AST, or <see langword="null"/>.</summary>
		IAstNode Ast { get; }
	}
}
