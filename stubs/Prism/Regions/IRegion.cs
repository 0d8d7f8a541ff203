// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {
	using System.ComponentModel;

	/// <summary>
	/// A named place in the user interface that holds views, some of them active.
	/// </summary>
	public interface IRegion : INotifyPropertyChanged {

		/// <summary>Gets the views of the region.</summary>
		IViewsCollection Views { get; }

		/// <summary>Gets the active views of the region.</summary>
		IViewsCollection ActiveViews { get; }

		/// <summary>Gets or sets a context shared with the views.</summary>
		object Context { get; set; }

		/// <summary>Gets or sets the name of the region (set once).</summary>
		string Name { get; set; }

		/// <summary>Adds a view.</summary>
		IRegionManager Add(object view);

		/// <summary>Adds a view under a name.</summary>
		IRegionManager Add(object view, string viewName);

		/// <summary>Adds a view under a name, optionally with a region manager of its own.</summary>
		IRegionManager Add(object view, string viewName, bool createRegionManagerScope);

		/// <summary>Removes a view.</summary>
		void Remove(object view);

		/// <summary>Marks a view as active.</summary>
		void Activate(object view);

		/// <summary>Marks a view as inactive.</summary>
		void Deactivate(object view);

		/// <summary>Returns the view added under a name, or <c>null</c>.</summary>
		object GetView(string viewName);

		/// <summary>Gets or sets the region manager that holds the region.</summary>
		IRegionManager RegionManager { get; set; }

		/// <summary>Gets the behaviors attached to the region.</summary>
		IRegionBehaviorCollection Behaviors { get; }
	}
}
