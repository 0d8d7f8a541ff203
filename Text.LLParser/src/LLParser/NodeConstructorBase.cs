using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// A base class for the typed builders that fill members of an AST node of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">The AST node type.</typeparam>
	public abstract class NodeConstructorBase<T> : ITypedNodeBuilder<T> where T : IAstNode {

		/// <summary>Returns the tree construction nodes the builder reads.</summary>
		/// <returns>The child nodes, or <see langword="null"/>.</returns>
		public virtual IEnumerable<ITreeConstructionNode> GetChildren() {
			return null;
		}

		/// <summary>Returns the EBNF fragment of the builder.</summary>
		/// <returns>The EBNF fragment.</returns>
		public abstract string EbnfFragment();

		/// <summary>Fills the node from the matches.</summary>
		/// <param name="node">The node.</param>
		/// <param name="matches">The matches.</param>
		public abstract void PopulateNode2(T node, IAstNodeMatchCollection matches);

		void ITypedNodeBuilder<T>.InitializeNode(T node, IAstNodeMatchCollection matches) {
			PopulateNode2(node, matches);
		}

		string ITypedNodeBuilder<T>.GetEbnfString() {
			return EbnfFragment();
		}
	}
}
