namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using System.Windows;
	using QuaneniaSoftware.Shared;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views;
	using QuaneniaSoftware.Windows.Controls.Docking;
	using QuaneniaSoftware.Windows.Prism.Regions;

	/// <summary>
	/// The view model of the <see cref="LanguageGeneralView"/>, shown in a document window: a language project's general
	/// properties and its validation errors.
	/// </summary>
	public class LanguageGeneralViewModel : ObjectBase, IDockingWindowViewModel, IDockingWindowInitializer, IDockingWindowItemTypeProvider {

		private readonly DocumentWindowInitializer initializer;
		private readonly LanguageProject project;
		private QuaneniaSoftware.Text.LanguageSerialization.ValidationError selectedError;
		private LanguageGeneralView view;

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageGeneralViewModel"/> class.
		/// </summary>
		/// <param name="project">The language project.</param>
		public LanguageGeneralViewModel(LanguageProject project) {
			if (project == null) throw new ArgumentNullException("project");
			this.project = project;
			this.initializer = new DocumentWindowInitializer() { Title = "General", FileName = project.Filename };
		}

		/// <summary>
		/// Gets the language project.
		/// </summary>
		public LanguageProject Project {
			get { return this.project; }
		}

		/// <summary>
		/// Gets or sets the selected validation error; selecting one activates the view for it.
		/// </summary>
		public QuaneniaSoftware.Text.LanguageSerialization.ValidationError SelectedError {
			get { return this.selectedError; }
			set {
				if (this.selectedError == value)
					return;

				this.selectedError = value;
				this.OnPropertyChanged("SelectedError");
				if (value != null)
					((LanguageGeneralView)this.View).ActivateForError(value);
			}
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		public FrameworkElement View {
			get {
				if (this.view == null)
					this.view = new LanguageGeneralView();
				return this.view;
			}
		}

		/// <summary>
		/// Returns that the view model is shown in a document window.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The type of docking window.</returns>
		public DockingWindowItemType GetDockingWindowItemType(object item) {
			return this.initializer.GetDockingWindowItemType(item);
		}

		/// <summary>
		/// Gives the document window its title and file name.
		/// </summary>
		/// <param name="dockingWindow">The docking window.</param>
		/// <param name="item">The item.</param>
		public void Initialize(DockingWindow dockingWindow, object item) {
			this.initializer.Initialize(dockingWindow, item);
		}

		/// <summary>
		/// Opens the document window.
		/// </summary>
		/// <param name="dockingWindow">The docking window.</param>
		/// <param name="item">The item.</param>
		public void Open(DockingWindow dockingWindow, object item) {
			this.initializer.Open(dockingWindow, item);
		}
	}
}
