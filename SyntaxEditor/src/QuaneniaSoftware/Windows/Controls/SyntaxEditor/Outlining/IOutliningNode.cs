using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// A node of an outlining tree.
	/// </summary>
	public interface IOutliningNode {
		IOutliningNodeDefinition Definition { get; }
		IOutliningNode FindNodeRecursive(int offset);
		bool IsCollapsed { get; set; }
		bool IsRoot { get; }
		IOutliningNode ParentNode { get; }
		TextSnapshotRange SnapshotRange { get; }
	}
}
