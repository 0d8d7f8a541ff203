// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	/// <summary>
	/// The data of an event about docking windows that opened or closed together.
	/// </summary>
	public class DockingWindowsEventArgs : EventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingWindowsEventArgs"/> class.
		/// </summary>
		/// <param name="windows">The docking windows.</param>
		public DockingWindowsEventArgs(IList<DockingWindow> windows) {
			this.Windows = new ReadOnlyCollection<DockingWindow>(windows);
		}

		/// <summary>Gets the docking windows.</summary>
		public ReadOnlyCollection<DockingWindow> Windows { get; private set; }
	}
}
