// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// Reads sequences: nodes without a label, whose successors are the elements.
	/// </summary>
	public static class SequenceStencil {

		/// <summary>
		/// Returns the elements of the specified sequence, in order.
		/// </summary>
		public static IEnumerable<object> GetSequenceElements(IGraphBuilder builder, object node) {
			return builder.GetSuccessors(node);
		}

		/// <summary>
		/// Returns whether the specified object is a sequence.
		/// </summary>
		public static bool IsSequence(IGraphBuilder builder, object node) {
			return builder.IsNode(node) && (builder.GetLabel(node) == null);
		}

	}

}
