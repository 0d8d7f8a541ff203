using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents a node of a grammar: a symbol or an EBNF term.
	/// </summary>
	public interface IGrammarNode {

		/// <summary>Returns whether the node may be reached more than once in a walk.</summary>
		/// <returns>Whether the node may be revisited.</returns>
		bool CanRevisit();

		/// <summary>Returns the kind of the node.</summary>
		/// <returns>The kind.</returns>
		NodeKind GetNodeKind();

		/// <summary>Returns the nodes directly below this node.</summary>
		/// <returns>The nodes.</returns>
		IEnumerable<IGrammarNode> GetSubproductions();

		/// <summary>Sets the range of the node in the grammar's EBNF text.</summary>
		/// <param name="range">The range.</param>
		void SetEbnfRange(TextPositionRange range);
	}
}
