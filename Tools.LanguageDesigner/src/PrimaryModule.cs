namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary {
	using System;
	using Microsoft.Practices.Composite.Modularity;
	using Microsoft.Practices.Composite.Regions;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views;
	using Unity;

	/// <summary>
	/// The Primary module: puts the ribbon and the dock site, with their view models, into the shell's regions.
	/// </summary>
	public class PrimaryModule : IModule {

		private readonly IUnityContainer container;
		private readonly IRegionManager regionManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="PrimaryModule"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="regionManager">The region manager.</param>
		public PrimaryModule(IUnityContainer container, IRegionManager regionManager) {
			if (container == null) throw new ArgumentNullException("container");
			if (regionManager == null) throw new ArgumentNullException("regionManager");

			this.container = container;
			this.regionManager = regionManager;
		}

		/// <summary>
		/// Registers the view models and adds the views to the shell's regions.
		/// </summary>
		public void Initialize() {
			this.container.RegisterSingleton<RibbonViewModel>();
			this.container.RegisterSingleton<DockSiteViewModel>();

			RibbonView ribbonView = this.container.Resolve<RibbonView>();
			ribbonView.DataContext = this.container.Resolve<RibbonViewModel>();
			this.regionManager.Regions[RegionNames.RibbonRegion].Add(ribbonView);

			// Adding the dock site gives it the region manager, so its own region (DockingWindowsRegion) is made
			// there and then through the DockSiteRegionAdapter
			DockSiteView dockSiteView = this.container.Resolve<DockSiteView>();
			dockSiteView.DataContext = this.container.Resolve<DockSiteViewModel>();
			this.regionManager.Regions[RegionNames.DockSiteRegion].Add(dockSiteView);
		}
	}
}
