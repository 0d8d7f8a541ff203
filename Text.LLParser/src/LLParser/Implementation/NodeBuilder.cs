using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for tree constructions that give a node of type <typeparamref name="T"/> filled by typed builders.
	/// </summary>
	/// <typeparam name="T">The node type.</typeparam>
	public abstract class NodeBuilder<T> : TreeConstructionNodeBase where T : class, IAstNode, new() {

		private readonly List<ITypedNodeBuilder<T>> typedBuilders = new List<ITypedNodeBuilder<T>>();

		/// <summary>Gets the builders that fill the node, in order.</summary>
		public IList<ITypedNodeBuilder<T>> TypedBuilders {
			get { return typedBuilders; }
		}

		/// <summary>Returns the builders that fill the node.</summary>
		/// <returns>The builders.</returns>
		protected IEnumerable<ITypedNodeBuilder<T>> GetTypedBuilders() {
			return typedBuilders;
		}
	}
}
