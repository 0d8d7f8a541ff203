// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {

	/// <summary>
	/// Where a tool window docks relative to another one.
	/// </summary>
	public enum Direction {

		/// <summary>In the same tab group.</summary>
		Content,

		/// <summary>On the left.</summary>
		Left,

		/// <summary>On the top.</summary>
		Top,

		/// <summary>On the right.</summary>
		Right,

		/// <summary>On the bottom.</summary>
		Bottom,
	}
}
