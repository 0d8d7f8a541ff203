namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using Microsoft.Practices.Composite.Presentation.Commands;
	using Microsoft.Practices.Composite.Regions;
	using Microsoft.Win32;
	using QuaneniaSoftware.Text.LanguageGeneration;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using QuaneniaSoftware.Windows.DocumentManagement;
	using Unity;

	/// <summary>
	/// The view model of the ribbon: it opens, saves, validates and generates a language project, whose general view and
	/// properties it shows in the dock site's region.
	/// </summary>
	public class RibbonViewModel {

		private readonly IUnityContainer container;
		private readonly IRegionManager regionManager;
		private readonly ObservableCollection<IDocumentReference> recentDocuments = new ObservableCollection<IDocumentReference>();
		private readonly DelegateCommand<object> saveLanguageProjectCommand;
		private readonly DelegateCommand<object> validateLanguageProjectCommand;
		private readonly DelegateCommand<object> generateLanguageProjectCommand;
		private readonly DelegateCommand<object> addClassificationTypesCommand;
		private LanguageProject project;
		private LanguageGeneralViewModel generalViewModel;
		private PropertiesViewModel propertiesViewModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonViewModel"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="regionManager">The region manager that holds the dock site's region.</param>
		public RibbonViewModel(IUnityContainer container, IRegionManager regionManager) {
			if (container == null) throw new ArgumentNullException("container");
			if (regionManager == null) throw new ArgumentNullException("regionManager");

			this.container = container;
			this.regionManager = regionManager;
			this.OpenLanguageProjectCommand = new DelegateCommand<string>(this.OpenLanguageProject);
			this.saveLanguageProjectCommand = new DelegateCommand<object>(p => this.SaveLanguageProject(), p => this.project != null);
			this.validateLanguageProjectCommand = new DelegateCommand<object>(p => this.ValidateLanguageProject(), p => this.project != null);
			this.generateLanguageProjectCommand = new DelegateCommand<object>(p => this.GenerateLanguageProject(), p => this.project != null);
			this.addClassificationTypesCommand = new DelegateCommand<object>(p => this.AddClassificationTypes(), p => this.project != null);
		}

		/// <summary>
		/// Gets the command that opens the language project whose path is the command parameter; with no path, the path is
		/// asked for.
		/// </summary>
		public ICommand OpenLanguageProjectCommand { get; private set; }

		/// <summary>
		/// Gets the command that saves the language project to its file.
		/// </summary>
		public ICommand SaveLanguageProjectCommand {
			get { return this.saveLanguageProjectCommand; }
		}

		/// <summary>
		/// Gets the command that validates the language project, lists its errors and activates the view of the first.
		/// </summary>
		public ICommand ValidateLanguageProjectCommand {
			get { return this.validateLanguageProjectCommand; }
		}

		/// <summary>
		/// Gets the command that writes the language project's source files in its output language.
		/// </summary>
		public ICommand GenerateLanguageProjectCommand {
			get { return this.generateLanguageProjectCommand; }
		}

		/// <summary>
		/// Gets the command that adds the classification types whose keys are typed in the Add New Key dialog.
		/// </summary>
		public ICommand AddClassificationTypesCommand {
			get { return this.addClassificationTypesCommand; }
		}

		/// <summary>
		/// Gets the language projects opened recently, the last first; the ribbon opens them with the Open command.
		/// </summary>
		public ObservableCollection<IDocumentReference> RecentDocuments {
			get { return this.recentDocuments; }
		}

		/// <summary>
		/// Loads a language project and shows its general view and its properties in the dock site, in place of those of
		/// the project open before.
		/// </summary>
		/// <param name="path">The path of the project file, or <c>null</c> to ask for it.</param>
		private void OpenLanguageProject(string path) {
			if (String.IsNullOrEmpty(path)) {
				OpenFileDialog dialog = new OpenFileDialog();
				if (dialog.ShowDialog(this.Owner) != true)
					return;
				path = dialog.FileName;
			}

			LanguageProject newProject;
			try {
				newProject = new LanguageProjectSerializer().LoadFromFile(path);
			}
			catch (Exception ex) {
				MessageBox.Show(this.Owner, ex.Message, "Open", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			newProject.Filename = path;

			IRegion region = this.regionManager.Regions[RegionNames.DockingWindowsRegion];
			if (this.generalViewModel != null) {
				region.Remove(this.generalViewModel);
				region.Remove(this.propertiesViewModel);
			}

			this.project = newProject;
			this.propertiesViewModel = new PropertiesViewModel(this.container) { SelectedObject = newProject };
			this.generalViewModel = new LanguageGeneralViewModel(newProject, this.propertiesViewModel);
			region.Add(this.generalViewModel);
			region.Add(this.propertiesViewModel);
			region.Activate(this.generalViewModel);

			Uri location = new Uri(System.IO.Path.GetFullPath(path));
			IDocumentReference recent = this.recentDocuments.FirstOrDefault(d => d.Location == location);
			if (recent != null)
				this.recentDocuments.Remove(recent);
			this.recentDocuments.Insert(0, new DocumentReference(location));

			this.saveLanguageProjectCommand.RaiseCanExecuteChanged();
			this.validateLanguageProjectCommand.RaiseCanExecuteChanged();
			this.generateLanguageProjectCommand.RaiseCanExecuteChanged();
			this.addClassificationTypesCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Saves the language project to the file it was opened from.
		/// </summary>
		private void SaveLanguageProject() {
			try {
				new LanguageProjectSerializer().SaveToFile(this.project, this.project.Filename, false);
			}
			catch (Exception ex) {
				MessageBox.Show(this.Owner, ex.Message, "Save", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Validates the language project, whose errors the general view lists, and activates the general view for the
		/// first error.
		/// </summary>
		private void ValidateLanguageProject() {
			this.project.Validate();

			this.regionManager.Regions[RegionNames.DockingWindowsRegion].Activate(this.generalViewModel);
			this.generalViewModel.SelectedError = this.project.ValidationErrors.FirstOrDefault();
		}

		/// <summary>
		/// Writes the language project's source files with the output language whose key is the project's output
		/// language key.
		/// </summary>
		private void GenerateLanguageProject() {
			IOutputLanguage[] outputLanguages = new IOutputLanguage[] { new CSharpOutputLanguage(), new VBOutputLanguage() };
			IOutputLanguage outputLanguage = outputLanguages.FirstOrDefault(l => l.Key == this.project.OutputLanguageKey);
			if (outputLanguage == null) {
				MessageBox.Show(this.Owner, String.Format("No output language has the key '{0}'.", this.project.OutputLanguageKey), "Generate", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			IList<string> paths;
			try {
				paths = LanguageGenerator.GenerateFiles(this.project, outputLanguage);
			}
			catch (Exception ex) {
				MessageBox.Show(this.Owner, ex.Message, "Generate", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			MessageBox.Show(this.Owner, String.Join(Environment.NewLine, paths), "Generate", MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// Adds a classification type for each key typed in the Add New Key dialog.
		/// </summary>
		private void AddClassificationTypes() {
			AddNewKeyWindowViewModel dialog = new AddNewKeyWindowViewModel(this.container) { Title = "Add Classification Types" };
			if (dialog.ShowDialog() != true)
				return;

			foreach (string key in dialog.GetKeys())
				this.project.ClassificationTypes.Add(new ClassificationType() { Key = key });
		}

		/// <summary>
		/// Gets the shell, which owns the dialogs.
		/// </summary>
		private Window Owner {
			get { return this.container.Resolve<Shell>(); }
		}

		/// <summary>
		/// A reference to a recently opened language project.
		/// </summary>
		private class DocumentReference : IDocumentReference {

			private readonly Uri location;

			public DocumentReference(Uri location) {
				this.location = location;
			}

			public Uri Location {
				get { return this.location; }
			}
		}
	}
}
