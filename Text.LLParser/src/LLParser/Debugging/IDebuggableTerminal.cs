namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents a terminal seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableTerminal : IDebuggableSymbol {

		/// <summary>Gets the token id, or <see langword="null"/> when a callback decides.</summary>
		int? Id { get; }
	}
}
