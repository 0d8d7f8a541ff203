/*
 * Presents a node of the outlining tree, whose offsets are relative to its parent, at absolute
 * document offsets. Children are built on demand from this node's start. An offset lookup descends
 * through the first child whose half-open range holds it. Collapsing is passed to the manager
 * along with the node's range in the current snapshot.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	/// <summary>
	/// A node of an outlining manager's tree, seen with its absolute offsets in the document's current snapshot.
	/// </summary>
	internal class OutliningNode : IOutliningNode {

		private OutliningManager manager;
		private OutlineNode node;
		private OutliningNode parent;
		private int startOffset;
		private int endOffset;

		/// <summary>Initializes the view of a tree node at absolute offsets.</summary>
		public OutliningNode(OutliningManager manager, OutlineNode node, OutliningNode parent, int startOffset, int endOffset) {
			this.manager = manager;
			this.node = node;
			this.parent = parent;
			this.startOffset = startOffset;
			this.endOffset = endOffset;
		}

		public IOutliningNodeDefinition Definition {
			get { return node.Definition; }
		}

		/// <summary>Returns the child nodes with their absolute offsets.</summary>
		internal IEnumerable<OutliningNode> GetChildren() {
			foreach (OutlineNode child in node.Children) {
				int childStart = startOffset + child.StartOffset;
				// An open-ended child, with end -1, takes this node's end: with this node at
				// 100..200 and a child at 10..-1, the child spans 110..200.
				int childEnd = (child.IsOpenEnded ? endOffset : startOffset + child.EndOffset);
				yield return new OutliningNode(manager, child, this, childStart, childEnd);
			}
		}

		public IOutliningNode FindNodeRecursive(int offset) {
			foreach (OutliningNode child in this.GetChildren()) {
				// Ends are exclusive, so an offset equal to a child's end goes to a later sibling
				// or stays with this node.
				if ((offset >= child.startOffset) && (offset < child.endOffset))
					return child.FindNodeRecursive(offset);
			}
			return this;
		}

		public bool IsCollapsed {
			get { return node.IsCollapsed; }
			set { manager.SetCollapsed(node, this.SnapshotRange, value); }
		}

		public bool IsRoot {
			get { return node.IsRoot; }
		}

		public IOutliningNode ParentNode {
			get { return parent; }
		}

		public TextSnapshotRange SnapshotRange {
			get {
				ITextSnapshot snapshot = manager.Document.CurrentSnapshot;
				// Both offsets are clamped to the snapshot length, so the range never runs past
				// the current text.
				return new TextSnapshotRange(snapshot, System.Math.Min(startOffset, snapshot.Length), System.Math.Min(endOffset, snapshot.Length));
			}
		}
	}
}
