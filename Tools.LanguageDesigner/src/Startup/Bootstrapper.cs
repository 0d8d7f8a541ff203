namespace QuaneniaSoftware.Tools.LanguageDesigner {
	using System.Windows;
	using Microsoft.Practices.Composite.Modularity;
	using Microsoft.Practices.Composite.Presentation.Regions;
	using Microsoft.Practices.Composite.UnityExtensions;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary;
	using QuaneniaSoftware.Windows.Controls.Docking;
	using QuaneniaSoftware.Windows.Prism.Regions;
	using Unity;

	/// <summary>
	/// Starts the Language Designer: the Unity container, the dock site region adapter, the shell and the Primary module.
	/// </summary>
	public class Bootstrapper : UnityBootstrapper {

		/// <summary>
		/// Registers the services, and the shell as a single instance so that views can resolve it as dialog owner.
		/// </summary>
		protected override void ConfigureContainer() {
			base.ConfigureContainer();
			this.Container.RegisterSingleton<Shell>();
		}

		/// <summary>
		/// Maps <see cref="DockSite"/> to the <see cref="DockSiteRegionAdapter"/>.
		/// </summary>
		/// <returns>The region adapter mappings.</returns>
		protected override RegionAdapterMappings ConfigureRegionAdapterMappings() {
			RegionAdapterMappings mappings = base.ConfigureRegionAdapterMappings();
			mappings.RegisterMapping(typeof(DockSite), this.Container.Resolve<DockSiteRegionAdapter>());
			return mappings;
		}

		/// <summary>
		/// Returns the catalog with the Primary module.
		/// </summary>
		/// <returns>The module catalog.</returns>
		protected override IModuleCatalog GetModuleCatalog() {
			return new ModuleCatalog().AddModule(typeof(PrimaryModule));
		}

		/// <summary>
		/// Creates and shows the shell.
		/// </summary>
		/// <returns>The shell.</returns>
		protected override DependencyObject CreateShell() {
			Shell shell = this.Container.Resolve<Shell>();
			shell.Show();
			return shell;
		}
	}
}
