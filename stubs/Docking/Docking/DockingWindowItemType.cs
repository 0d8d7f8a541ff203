// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {

	/// <summary>
	/// The kind of docking window that hosts an item of a dock site.
	/// </summary>
	public enum DockingWindowItemType {

		/// <summary>A document window.</summary>
		Document,

		/// <summary>A tool window.</summary>
		Tool,
	}
}
