namespace QuaneniaSoftware.Tools.LanguageDesigner {
	using System.Windows;

	/// <summary>
	/// The Language Designer application.
	/// </summary>
	public partial class App : Application {

		/// <summary>
		/// Runs the bootstrapper, which makes the container, opens the shell and loads the modules.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnStartup(StartupEventArgs e) {
			base.OnStartup(e);
			new Bootstrapper().Run();
		}
	}
}
