namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views {

	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for LanguageGeneralView.xaml
	/// </summary>
	public partial class LanguageGeneralView : UserControl {

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageGeneralView"/> class.
		/// </summary>
		public LanguageGeneralView() {
			InitializeComponent();
		}

		/// <summary>
		/// Activates the view due to a validation error.
		/// </summary>
		/// <param name="error">The validation error.</param>
		public void ActivateForError(QuaneniaSoftware.Text.LanguageSerialization.ValidationError error) {
			// Only the code GNL001 is mapped to a control; any other error code leaves focus where
			// it is.
			switch (error.Code) {
				case "GNL001":
					languageKeyTextBox.Focus();
					break;
			}
		}
		
		/// <summary>
		/// Gets the view model.
		/// </summary>
		public LanguageGeneralViewModel ViewModel {
			// Returns null when the DataContext is not a LanguageGeneralViewModel, so callers must
			// check before use.
			get { return this.DataContext as LanguageGeneralViewModel; }
		}

	}

}
