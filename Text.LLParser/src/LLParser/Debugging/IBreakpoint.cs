namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents a breakpoint on a grammar symbol.
	/// </summary>
	public interface IBreakpoint {

		/// <summary>Gets the symbol.</summary>
		IDebuggableSymbol Symbol { get; }
	}
}
