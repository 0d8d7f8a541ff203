// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.UnityExtensions {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Microsoft.Practices.Composite.Events;
	using Microsoft.Practices.Composite.Modularity;
	using Microsoft.Practices.Composite.Presentation.Regions;
	using Microsoft.Practices.Composite.Regions;
	using Unity;

	/// <summary>
	/// Starts an application on a Unity container: registers the region and event services, maps the region
	/// adapters, creates the shell, gives it the region manager and initializes the modules of the catalog.
	/// </summary>
	public abstract class UnityBootstrapper {

		/// <summary>Gets the container, once <see cref="Run"/> has made it.</summary>
		public IUnityContainer Container { get; private set; }

		/// <summary>Runs the start sequence.</summary>
		public void Run() {
			this.Container = this.CreateContainer();
			this.ConfigureContainer();
			this.ConfigureRegionAdapterMappings();

			DependencyObject shell = this.CreateShell();
			if (shell != null) {
				RegionManager.SetRegionManager(shell, this.Container.Resolve<IRegionManager>());
				RegionManager.UpdateRegions();
			}

			this.InitializeModules();
		}

		/// <summary>Creates the container.</summary>
		protected virtual IUnityContainer CreateContainer() {
			return new UnityContainer();
		}

		/// <summary>Registers the module catalog and the single region and event services.</summary>
		protected virtual void ConfigureContainer() {
			this.Container.RegisterInstance<IModuleCatalog>(this.GetModuleCatalog());
			this.Container.RegisterSingleton<RegionAdapterMappings>();
			this.Container.RegisterSingleton<IRegionManager, RegionManager>();
			this.Container.RegisterSingleton<IRegionBehaviorFactory, RegionBehaviorFactory>();
			this.Container.RegisterSingleton<IEventAggregator, EventAggregator>();
		}

		/// <summary>Maps <see cref="ContentControl"/> to its adapter; derived bootstrappers add their own.</summary>
		protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings() {
			RegionAdapterMappings regionAdapterMappings = this.Container.Resolve<RegionAdapterMappings>();
			regionAdapterMappings.RegisterMapping(typeof(ContentControl), this.Container.Resolve<ContentControlRegionAdapter>());
			return regionAdapterMappings;
		}

		/// <summary>Returns the module catalog; the default one is empty.</summary>
		protected virtual IModuleCatalog GetModuleCatalog() {
			return new ModuleCatalog();
		}

		/// <summary>Resolves each module of the catalog from the container and initializes it.</summary>
		protected virtual void InitializeModules() {
			IModuleCatalog moduleCatalog = this.Container.Resolve<IModuleCatalog>();
			foreach (ModuleInfo moduleInfo in moduleCatalog.Modules) {
				Type moduleType = Type.GetType(moduleInfo.ModuleType, true);
				IModule module = (IModule)this.Container.Resolve(moduleType);
				module.Initialize();
			}
		}

		/// <summary>Creates (and shows) the shell window.</summary>
		protected abstract DependencyObject CreateShell();
	}
}
