// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Reads entities: nodes whose successors are all labelled nodes (its members).
	/// </summary>
	public static class EntityStencil {

		/// <summary>
		/// Returns whether the specified object is an entity.
		/// </summary>
		public static bool IsEntity(IGraphBuilder builder, object node) {
			if (!builder.IsNode(node))
				return false;
			bool hasMembers = false;
			foreach (object successor in builder.GetSuccessors(node)) {
				if (!builder.IsNode(successor) || (builder.GetLabel(successor) == null))
					return false;
				hasMembers = true;
			}
			return hasMembers;
		}

	}

}
