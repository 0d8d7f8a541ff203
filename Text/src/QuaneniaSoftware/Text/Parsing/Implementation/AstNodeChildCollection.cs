/*
 * Keeps each AstNodeBase child's Parent pointing at the owning node while it is in the list, and
 * clears it on removal, replacement or clear. Other IAstNode types are stored but never get a
 * parent.
 */
using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// The children of an <see cref="AstNodeBase"/>; adding a node sets its parent.
	/// </summary>
	internal class AstNodeChildCollection : Collection<IAstNode> {

		private AstNodeBase owner;

		internal AstNodeChildCollection(AstNodeBase owner) {
			this.owner = owner;
		}

		protected override void InsertItem(int index, IAstNode item) {
			base.InsertItem(index, item);
			SetParent(item, owner);
		}

		protected override void SetItem(int index, IAstNode item) {
			// Clearing first means that putting the same node back at its index still ends with
			// the owner as its parent.
			SetParent(this[index], null);
			base.SetItem(index, item);
			SetParent(item, owner);
		}

		protected override void RemoveItem(int index) {
			SetParent(this[index], null);
			base.RemoveItem(index);
		}

		protected override void ClearItems() {
			// Parents are cleared before the base call empties the list, which leaves nothing to
			// enumerate.
			foreach (IAstNode item in this)
				SetParent(item, null);
			base.ClearItems();
		}

		private static void SetParent(IAstNode node, AstNodeBase parent) {
			AstNodeBase child = node as AstNodeBase;
			if (child != null)
				child.Parent = parent;
		}
	}
}
