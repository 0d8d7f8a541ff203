namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System.Windows;

	/// <summary>
	/// A view model shown in a docking window: the dock site makes <see cref="View"/> the window's content.
	/// </summary>
	public interface IDockingWindowViewModel {

		/// <summary>
		/// Gets the view that shows the view model.
		/// </summary>
		FrameworkElement View { get; }
	}
}
