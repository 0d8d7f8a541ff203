// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// The default <see cref="IGraphBuilder"/>, whose nodes are objects that hold their label and successors.
	/// </summary>
	public class GraphBuilder : IGraphBuilder {

		/// <summary>
		/// Returns a new node with the specified label and successors.
		/// </summary>
		public object DefineNode(object label, params object[] successors) {
			return new GraphNode(label, successors);
		}

		/// <summary>
		/// Returns the label of the specified node.
		/// </summary>
		public object GetLabel(object node) {
			GraphNode graphNode = node as GraphNode;
			return (graphNode != null ? graphNode.Label : null);
		}

		/// <summary>
		/// Returns the successors of the specified node, in order.
		/// </summary>
		public IEnumerable<object> GetSuccessors(object node) {
			GraphNode graphNode = node as GraphNode;
			return (graphNode != null ? graphNode.Successors : new object[0]);
		}

		/// <summary>
		/// Returns whether the specified object is a node.
		/// </summary>
		public bool IsNode(object value) {
			return (value is GraphNode);
		}

	}

	/// <summary>
	/// A node made by <see cref="GraphBuilder"/>.
	/// </summary>
	internal class GraphNode {

		internal GraphNode(object label, object[] successors) {
			this.Label = label;
			this.Successors = (successors ?? new object[0]);
		}

		internal object Label { get; private set; }

		internal object[] Successors { get; private set; }

		/// <summary>
		/// Returns the name of the label: the text of an <see cref="Identifier"/> or the label itself if it is a string.
		/// </summary>
		internal string LabelText {
			get {
				Identifier identifier = this.Label as Identifier;
				return (identifier != null ? identifier.Text : this.Label as string);
			}
		}

	}

}
