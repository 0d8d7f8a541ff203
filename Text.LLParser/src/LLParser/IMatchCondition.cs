using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents the look-ahead condition of a grammar term: terminal ids and callbacks.
	/// </summary>
	public interface IMatchCondition {

		/// <summary>Gets the number of callbacks.</summary>
		int CallbackCount { get; }

		/// <summary>Returns the terminals of a compiled grammar that the condition accepts.</summary>
		/// <param name="grammar">The grammar.</param>
		/// <returns>The terminals, or <see langword="null"/> when the grammar is not compiled.</returns>
		IEnumerable<Terminal> GetFirstSet(Grammar grammar);
	}
}
