// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System;

	/// <summary>
	/// The data of an event about one docking window.
	/// </summary>
	public class DockingWindowEventArgs : EventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingWindowEventArgs"/> class.
		/// </summary>
		/// <param name="window">The docking window.</param>
		public DockingWindowEventArgs(DockingWindow window) {
			this.Window = window;
		}

		/// <summary>Gets the docking window.</summary>
		public DockingWindow Window { get; private set; }
	}
}
