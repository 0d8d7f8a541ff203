namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using System.Collections.ObjectModel;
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
		private readonly PropertiesViewModel propertiesViewModel;
		private QuaneniaSoftware.Text.LanguageSerialization.ValidationError selectedError;
		private DynamicLexicalState selectedLexicalState;
		private LanguageGeneralView view;

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageGeneralViewModel"/> class.
		/// </summary>
		/// <param name="project">The language project.</param>
		/// <param name="propertiesViewModel">The view model of the properties view, which shows the selected lexical state.</param>
		public LanguageGeneralViewModel(LanguageProject project, PropertiesViewModel propertiesViewModel) {
			if (project == null) throw new ArgumentNullException("project");
			if (propertiesViewModel == null) throw new ArgumentNullException("propertiesViewModel");
			this.project = project;
			this.propertiesViewModel = propertiesViewModel;
			this.initializer = new DocumentWindowInitializer() { Title = "General", FileName = project.Filename };
		}

		/// <summary>
		/// Gets the language project.
		/// </summary>
		public LanguageProject Project {
			get { return this.project; }
		}

		/// <summary>
		/// Gets the lexical states of the project's lexer when it is a dynamic lexer; otherwise, <c>null</c>.
		/// </summary>
		public ObservableCollection<DynamicLexicalState> LexicalStates {
			get {
				DynamicLexer lexer = this.project.Lexer as DynamicLexer;
				return (lexer != null ? lexer.LexicalStates : null);
			}
		}

		/// <summary>
		/// Gets or sets the selected lexical state, which the properties view shows; with none selected, it shows the
		/// project.
		/// </summary>
		public DynamicLexicalState SelectedLexicalState {
			get { return this.selectedLexicalState; }
			set {
				if (this.selectedLexicalState == value)
					return;

				this.selectedLexicalState = value;
				this.OnPropertyChanged("SelectedLexicalState");
				this.propertiesViewModel.SelectedObject = (value != null ? (object)value : this.project);
			}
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
