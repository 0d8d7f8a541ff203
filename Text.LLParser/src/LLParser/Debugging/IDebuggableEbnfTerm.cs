namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents an EBNF term seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableEbnfTerm {

		/// <summary>Gets the range of the term in the grammar's EBNF text.</summary>
		TextPositionRange EbnfPositionRange { get; }

		/// <summary>Gets the look-ahead condition, or <see langword="null"/>.</summary>
		IDebuggableMatchCondition MatchCondition { get; }
	}
}
