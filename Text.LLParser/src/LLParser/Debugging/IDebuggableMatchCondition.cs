using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents a look-ahead condition seen by the grammar debugger.
	/// </summary>
	public interface IDebuggableMatchCondition {

		/// <summary>Gets the number of callbacks.</summary>
		int CallbackCount { get; }

		/// <summary>Gets the terminals the condition accepts.</summary>
		IEnumerable<IDebuggableTerminal> FirstSet { get; }
	}
}
