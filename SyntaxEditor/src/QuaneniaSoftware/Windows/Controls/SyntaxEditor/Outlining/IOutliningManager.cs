using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// Keeps the outlining node tree of a document and collapses or expands its nodes.
	/// </summary>
	public interface IOutliningManager {
		OutliningMode ActiveMode { get; set; }
		IOutliningNode AddManualNode(TextSnapshotRange snapshotRange, IOutliningNodeDefinition definition);
		void CollapseToDefinitions();
		OutliningState GetOutliningState(TextSnapshotRange snapshotRange);
		IEnumerable<IOutliningNode> GetStartingNodes(TextSnapshotRange snapshotRange);
		bool RemoveManualNode(TextSnapshotOffset snapshotOffset);
		IOutliningNode RootNode { get; }
		void ToggleAllOutliningExpansion();
		bool ToggleOutliningExpansion(TextSnapshotOffset snapshotOffset);
	}
}
