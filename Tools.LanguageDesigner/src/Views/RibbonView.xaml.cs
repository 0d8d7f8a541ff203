namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views {
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;
	using QuaneniaSoftware.Windows.Controls.Ribbon;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
	using QuaneniaSoftware.Windows.DocumentManagement;
	using System.Windows.Input;

	/// <summary>
	/// Interaction logic for RibbonView.xaml
	/// </summary>
	public partial class RibbonView : Ribbon {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonView"/> class.
		/// </summary>
		public RibbonView() {
			InitializeComponent();

			// Hook MRU list
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OnOpenExecute));
		}

		/// <summary>
		/// Called when the Open command is executed.
		/// </summary>
		private void OnOpenExecute(object sender, ExecutedRoutedEventArgs e) {
			// Get the document being opened
			var documentReference = e.Parameter as IDocumentReference;
			// Open executed without a document reference is ignored here.
			if (documentReference != null) {
				// The MRU entry carries a document reference, so its local path is passed on to
				// the open-project command.
				ViewModel.OpenLanguageProjectCommand.Execute(documentReference.Location.LocalPath);
			}
		}

		/// <summary>
		/// Notifies that the debugger is active.
		/// </summary>
		public void NotifyDebuggerActive() {
			// Switch to the debugger tab
			SelectedTab = (Tab)debuggerContextualTabGroup.Items[0];
		}

		/// <summary>
		/// Gets a reference to the view model.
		/// </summary>
		public RibbonViewModel ViewModel {
			// Null until the DataContext is a RibbonViewModel; the Open handler would throw if
			// that is not yet set.
			get { return this.DataContext as RibbonViewModel; }
		}

	}

}
