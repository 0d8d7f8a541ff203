namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views {
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;
	using QuaneniaSoftware.Windows.Controls.Docking;

	/// <summary>
	/// Interaction logic for DockSiteView.xaml
	/// </summary>
	public partial class DockSiteView : DockSite {

		/// <summary>
		/// Initializes a new instance of the <see cref="DockSiteView"/> class.
		/// </summary>
		public DockSiteView() {
			InitializeComponent();
			// Both handlers publish through the ViewModel, so a DataContext of DockSiteViewModel
			// must be set before any window opens or closes.
			WindowsClosed += OnDockSiteWindowsClosed;
			WindowsOpened += OnDockSiteWindowsOpened;
		}

		/// <summary>
		/// Called when the dock site windows are closed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="DockingWindowsEventArgs"/> instance containing the event data.</param>
		private void OnDockSiteWindowsClosed(object sender, DockingWindowsEventArgs e) {
			ViewModel.PublishDocumentClosedEvent();
		}

		/// <summary>
		/// Called when the dock site windows are opened.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="DockingWindowsEventArgs"/> instance containing the event data.</param>
		private void OnDockSiteWindowsOpened(object sender, DockingWindowsEventArgs e) {
			ViewModel.PublishDocumentOpenedEvent();
		}

		/// <summary>
		/// Creates or identifies the element used to display the specified item.
		/// </summary>
		/// <param name="container">The docking window container to override.</param>
		/// <param name="item">The item to display.</param>
		/// <param name="kind">The kind of item in the container.</param>
		protected override void PrepareContainerForItemOverride(DockingWindow container, object item, DockingWindowItemType kind) {
			base.PrepareContainerForItemOverride(container, item, kind);

			// Items that are not docking window view models keep whatever container the base class
			// prepared.
			var windowViewModel = item as IDockingWindowViewModel;
			if (windowViewModel != null) {
				var view = windowViewModel.View;
				if (view != null) {
					// The view gets its view model as DataContext before it becomes the container
					// content, so bindings resolve against the window's own model.
					view.DataContext = windowViewModel;
					container.Content = view;
				}
			}
		}

		/// <summary>
		/// Gets a reference to the view model.
		/// </summary>
		public DockSiteViewModel ViewModel {
			get { return this.DataContext as DockSiteViewModel; }
		}

	}
}
