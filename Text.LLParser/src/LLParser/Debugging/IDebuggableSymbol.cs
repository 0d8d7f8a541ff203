namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents a grammar symbol seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableSymbol {

		/// <summary>Gets the range of the symbol in the grammar's EBNF text.</summary>
		TextPositionRange EbnfPositionRange { get; }

		/// <summary>Gets the name used for the symbol in error messages.</summary>
		string ErrorAlias { get; }

		/// <summary>Gets the key.</summary>
		string Key { get; }
	}
}
