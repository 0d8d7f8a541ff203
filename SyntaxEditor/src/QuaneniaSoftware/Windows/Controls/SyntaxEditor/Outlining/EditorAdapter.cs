using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// Connects an <see cref="OutliningCursor"/> to the outlining manager and document it edits the tree of.
	/// </summary>
	internal class EditorAdapter {

		private OutliningManager manager;

		/// <summary>Initializes an adapter for a manager.</summary>
		public EditorAdapter(OutliningManager manager) {
			this.manager = manager;
		}

		/// <summary>Gets the outlining mode in use.</summary>
		public OutliningMode ActiveMode {
			get { return manager.ActiveMode; }
		}

		/// <summary>Gets the document.</summary>
		public IEditorDocument Document {
			get { return manager.Document; }
		}

		/// <summary>Gets the length of the document's current snapshot.</summary>
		public int DocumentLength {
			get { return manager.Document.CurrentSnapshot.Length; }
		}

		/// <summary>Tells the manager that the nodes of a range changed.</summary>
		public void NotifyRangeChanged(TextSnapshotRange snapshotRange) {
			manager.OnRangeChanged(snapshotRange);
		}

		/// <summary>Collapses (<see langword="true"/>), expands (<see langword="false"/>) or toggles (<see langword="null"/>) the cursor's node.</summary>
		public void UpdateCollapsedState(OutliningCursor cursor, bool? isCollapsed) {
			OutlineNode node = cursor.GetCurrentNode();
			if ((node == null) || node.IsRoot)
				return;
			bool value = (isCollapsed.HasValue ? isCollapsed.Value : !node.IsCollapsed);
			if (node.IsCollapsed == value)
				return;
			node.IsCollapsed = value;
			manager.OnRangeChanged(cursor.GetSpanRange());
		}
	}
}
