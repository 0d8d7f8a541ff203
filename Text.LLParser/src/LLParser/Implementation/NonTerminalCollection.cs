using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Holds the non-terminals of a grammar by key.
	/// </summary>
	public class NonTerminalCollection : KeyedCollection<string, NonTerminal> {

		/// <summary>Returns the key of a non-terminal.</summary>
		/// <param name="item">The non-terminal.</param>
		/// <returns>The key.</returns>
		protected override string GetKeyForItem(NonTerminal item) {
			return item.Key;
		}
	}
}
