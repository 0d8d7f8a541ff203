namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents a non-terminal seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableNonTerminal : IDebuggableSymbol {
	}
}
