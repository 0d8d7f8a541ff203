namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views {
	using System.Windows;

	/// <summary>
	/// The Add New Key dialog: the keys to add are typed one per line.
	/// </summary>
	public partial class AddNewKeyWindowView : Window {

		/// <summary>
		/// Initializes a new instance of the <see cref="AddNewKeyWindowView"/> class.
		/// </summary>
		public AddNewKeyWindowView() {
			InitializeComponent();
			this.Loaded += (sender, e) => keysTextBox.Focus();
		}

		/// <summary>
		/// Accepts the dialog.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event data.</param>
		private void OnOkButtonClick(object sender, RoutedEventArgs e) {
			this.DialogResult = true;
		}
	}
}
