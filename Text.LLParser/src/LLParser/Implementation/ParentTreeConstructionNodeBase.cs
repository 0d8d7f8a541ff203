using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for tree construction nodes that build on child tree construction nodes.
	/// </summary>
	public abstract class ParentTreeConstructionNodeBase : TreeConstructionNodeBase {

		private readonly ITreeConstructionNode[] children;

		/// <summary>Initializes a new instance of the <see cref="ParentTreeConstructionNodeBase"/> class.</summary>
		/// <param name="children">The child tree construction nodes.</param>
		protected ParentTreeConstructionNodeBase(params ITreeConstructionNode[] children) {
			this.children = children ?? new ITreeConstructionNode[0];
		}

		/// <summary>Gets the child tree construction nodes.</summary>
		public override IEnumerable<ITreeConstructionNode> Children {
			get { return children; }
		}
	}
}
