// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Helpers that look into graphs made by <see cref="GraphBuilder"/>.
	/// </summary>
	public static class GraphUtilities {

		/// <summary>
		/// Returns the first node, the graph itself or one below it (depth first), whose label has the specified name.
		/// </summary>
		/// <param name="label">The name of the label.</param>
		/// <param name="graph">The graph to look in.</param>
		/// <returns>The node, or <c>null</c> if there is none.</returns>
		public static object LookupGraph(string label, object graph) {
			GraphNode node = graph as GraphNode;
			if (node == null)
				return null;
			if (node.LabelText == label)
				return node;
			foreach (object successor in node.Successors) {
				object result = LookupGraph(label, successor);
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>
		/// Returns the argument of the specified node: its first successor.
		/// </summary>
		/// <param name="graph">The node.</param>
		/// <returns>The argument, or <c>null</c> if the node has none.</returns>
		public static object LookupGraphArgument(object graph) {
			GraphNode node = graph as GraphNode;
			if ((node == null) || (node.Successors.Length == 0))
				return null;
			return node.Successors[0];
		}

	}

}
