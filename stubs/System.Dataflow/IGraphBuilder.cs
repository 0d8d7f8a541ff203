// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// Builds and reads a graph of labelled nodes; a node without a label is a sequence of its successors.
	/// </summary>
	public interface IGraphBuilder {

		/// <summary>
		/// Returns a new node with the specified label and successors.
		/// </summary>
		/// <param name="label">The label, usually an <see cref="Identifier"/>, or <c>null</c> for a sequence.</param>
		/// <param name="successors">The successors: nodes or values.</param>
		object DefineNode(object label, params object[] successors);

		/// <summary>
		/// Returns the label of the specified node.
		/// </summary>
		object GetLabel(object node);

		/// <summary>
		/// Returns the successors of the specified node, in order.
		/// </summary>
		IEnumerable<object> GetSuccessors(object node);

		/// <summary>
		/// Returns whether the specified object is a node of this graph (rather than a value).
		/// </summary>
		bool IsNode(object value);

	}

}
