namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Dialogs {
	using System.Windows;
	using QuaneniaSoftware.Text.LanguageSerialization;

	/// <summary>
	/// Edits a file reference (a file on disk, or a manifest resource stream of an assembly) on a copy,
	/// which <see cref="FileRef"/> returns once the dialog is accepted.
	/// </summary>
	public partial class FileRefWindow : Window {

		private readonly FileRef fileRef = new FileRef();

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRefWindow"/> class.
		/// </summary>
		/// <param name="fileRef">The file reference to edit, or <c>null</c> to make a new one.</param>
		public FileRefWindow(FileRef fileRef) {
			InitializeComponent();

			if (fileRef != null) {
				this.fileRef.AssemblyName = fileRef.AssemblyName;
				this.fileRef.FilePath = fileRef.FilePath;
				this.fileRef.ManifestResourceStreamName = fileRef.ManifestResourceStreamName;
			}
			this.DataContext = this.fileRef;
		}

		/// <summary>
		/// Gets the edited file reference.
		/// </summary>
		public FileRef FileRef {
			get { return this.fileRef; }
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
