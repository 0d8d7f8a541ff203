namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System.Windows.Input;

	/// <summary>
	/// The view model of the ribbon.
	/// </summary>
	public class RibbonViewModel {

		/// <summary>
		/// Gets the command that opens the language project whose path is the command parameter.
		/// </summary>
		/// <remarks>
		/// No command is set yet: opening a language project needs the language project model, which is not in the build.
		/// </remarks>
		public ICommand OpenLanguageProjectCommand { get; private set; }
	}
}
