namespace QuaneniaSoftware.Tools.LanguageDesigner {
	using System.Windows;

	/// <summary>
	/// The Language Designer application.
	/// </summary>
	public partial class App : Application {
	}
}
