namespace QuaneniaSoftware.Tools.LanguageDesigner {
	using System.Windows;

	/// <summary>
	/// The main window: the ribbon region above the dock site region.
	/// </summary>
	public partial class Shell : Window {

		/// <summary>
		/// Initializes a new instance of the <see cref="Shell"/> class.
		/// </summary>
		public Shell() {
			InitializeComponent();
		}
	}
}
