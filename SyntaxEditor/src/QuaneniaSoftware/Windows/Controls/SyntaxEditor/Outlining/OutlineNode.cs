using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// A node of the outlining tree: offsets relative to the parent's start, an end of -1 for an open-ended node.
	/// </summary>
	internal class OutlineNode {

		private IOutliningNodeDefinition definition;
		private List<OutlineNode> children = new List<OutlineNode>();
		private bool isRoot;

		/// <summary>Initializes a node of a definition.</summary>
		public OutlineNode(IOutliningNodeDefinition definition) {
			this.definition = definition;
			this.EndOffset = -1;
			if (definition != null)
				this.IsCollapsed = definition.IsDefaultCollapsed;
		}

		/// <summary>Returns the root node of a tree.</summary>
		public static OutlineNode CreateRoot() {
			OutlineNode root = new OutlineNode(null);
			root.isRoot = true;
			return root;
		}

		/// <summary>Gets the child nodes, in document order.</summary>
		public List<OutlineNode> Children {
			get { return children; }
		}

		/// <summary>Gets the definition of the node.</summary>
		public IOutliningNodeDefinition Definition {
			get { return definition; }
		}

		/// <summary>Gets or sets the end offset relative to the parent's start; -1 when the node runs to its parent's end.</summary>
		public int EndOffset { get; set; }

		/// <summary>Gets or sets whether the node is collapsed.</summary>
		public bool IsCollapsed { get; set; }

		/// <summary>Gets whether the node runs to its parent's end.</summary>
		public bool IsOpenEnded {
			get { return (this.EndOffset < 0); }
		}

		/// <summary>Gets whether the node is the root of the tree.</summary>
		public bool IsRoot {
			get { return isRoot; }
		}

		/// <summary>Gets or sets the start offset relative to the parent's start.</summary>
		public int StartOffset { get; set; }
	}
}
