namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using QuaneniaSoftware.Shared;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views;
	using QuaneniaSoftware.Windows.Controls.Docking;
	using QuaneniaSoftware.Windows.Prism.Regions;
	using Unity;

	/// <summary>
	/// The view model of the <see cref="PropertiesView"/>, shown in a tool window: the object whose properties the grid edits.
	/// </summary>
	public class PropertiesViewModel : ObjectBase, IDockingWindowViewModel, IDockingWindowInitializer, IDockingWindowItemTypeProvider {

		private readonly IUnityContainer container;
		private readonly ToolWindowInitializer initializer = new ToolWindowInitializer() { Title = "Properties", DefaultDockDirection = Dock.Right };
		private object selectedObject;
		private PropertiesView view;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertiesViewModel"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public PropertiesViewModel(IUnityContainer container) {
			if (container == null) throw new ArgumentNullException("container");
			this.container = container;
		}

		/// <summary>
		/// Gets the container, from which the view resolves the shell that owns its dialogs.
		/// </summary>
		public IUnityContainer Container {
			get { return this.container; }
		}

		/// <summary>
		/// Gets or sets the object whose properties are shown; it is also the view's target data context.
		/// </summary>
		public object SelectedObject {
			get { return this.selectedObject; }
			set {
				if (this.selectedObject == value)
					return;

				this.selectedObject = value;
				if (this.view != null)
					this.view.TargetDataContext = value;
				this.OnPropertyChanged("SelectedObject");
			}
		}

		/// <summary>
		/// Gets the view, whose selected objects follow <see cref="SelectedObject"/>.
		/// </summary>
		public FrameworkElement View {
			get {
				if (this.view == null) {
					this.view = new PropertiesView();
					this.view.TargetDataContext = this.selectedObject;
					this.view.SetBinding(PropertiesView.SelectedObjectsProperty, new Binding("SelectedObject"));
				}
				return this.view;
			}
		}

		/// <summary>
		/// Returns that the view model is shown in a tool window.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The type of docking window.</returns>
		public DockingWindowItemType GetDockingWindowItemType(object item) {
			return this.initializer.GetDockingWindowItemType(item);
		}

		/// <summary>
		/// Gives the tool window its title.
		/// </summary>
		/// <param name="dockingWindow">The docking window.</param>
		/// <param name="item">The item.</param>
		public void Initialize(DockingWindow dockingWindow, object item) {
			this.initializer.Initialize(dockingWindow, item);
		}

		/// <summary>
		/// Docks the tool window on the right of the dock site.
		/// </summary>
		/// <param name="dockingWindow">The docking window.</param>
		/// <param name="item">The item.</param>
		public void Open(DockingWindow dockingWindow, object item) {
			this.initializer.Open(dockingWindow, item);
		}
	}
}
