using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents a parser driven by an LL grammar.
	/// </summary>
	public interface ILLParser {

		/// <summary>Gets the grammar.</summary>
		Grammar Grammar { get; }
	}
}
