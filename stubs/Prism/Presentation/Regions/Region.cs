// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// A region whose views may all be active at once.
	/// </summary>
	public class Region : IRegion {

		private readonly ObservableCollection<ItemMetadata> itemMetadataCollection = new ObservableCollection<ItemMetadata>();
		private ViewsCollection views;
		private ViewsCollection activeViews;
		private IRegionBehaviorCollection behaviors;
		private object context;
		private string name;
		private IRegionManager regionManager;

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Gets the views of the region.</summary>
		public virtual IViewsCollection Views {
			get {
				if (this.views == null) this.views = new ViewsCollection(this.itemMetadataCollection, null);
				return this.views;
			}
		}

		/// <summary>Gets the active views of the region.</summary>
		public virtual IViewsCollection ActiveViews {
			get {
				if (this.activeViews == null) this.activeViews = new ViewsCollection(this.itemMetadataCollection, x => x.IsActive);
				return this.activeViews;
			}
		}

		/// <summary>Gets the behaviors attached to the region.</summary>
		public IRegionBehaviorCollection Behaviors {
			get {
				if (this.behaviors == null) this.behaviors = new RegionBehaviorCollection(this);
				return this.behaviors;
			}
		}

		/// <summary>Gets or sets a context shared with the views.</summary>
		public object Context {
			get { return this.context; }
			set {
				if (this.context == value) return;
				this.context = value;
				this.OnPropertyChanged("Context");
			}
		}

		/// <summary>Gets or sets the name of the region; it cannot change once set.</summary>
		public string Name {
			get { return this.name; }
			set {
				if ((this.name != null) && (this.name != value))
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The region name cannot be changed once set (it is '{0}').", this.name));
				if (string.IsNullOrEmpty(value)) throw new ArgumentException("The region name cannot be null or empty.", "value");
				this.name = value;
				this.OnPropertyChanged("Name");
			}
		}

		/// <summary>Gets or sets the region manager that holds the region.</summary>
		public IRegionManager RegionManager {
			get { return this.regionManager; }
			set {
				if (this.regionManager == value) return;
				this.regionManager = value;
				this.OnPropertyChanged("RegionManager");
			}
		}

		/// <summary>Adds a view.</summary>
		public IRegionManager Add(object view) {
			return this.Add(view, null, false);
		}

		/// <summary>Adds a view under a name.</summary>
		public IRegionManager Add(object view, string viewName) {
			if (string.IsNullOrEmpty(viewName)) throw new ArgumentException("The view name cannot be null or empty.", "viewName");
			return this.Add(view, viewName, false);
		}

		/// <summary>Adds a view under a name, optionally with a region manager of its own.</summary>
		public virtual IRegionManager Add(object view, string viewName, bool createRegionManagerScope) {
			if (view == null) throw new ArgumentNullException("view");
			if (this.itemMetadataCollection.Any(i => i.Item == view))
				throw new InvalidOperationException("The view is already in the region.");
			if (!string.IsNullOrEmpty(viewName) && this.itemMetadataCollection.Any(i => i.Name == viewName))
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "A view named '{0}' is already in the region.", viewName));

			IRegionManager manager = createRegionManagerScope ? this.RegionManager.CreateRegionManager() : this.RegionManager;
			DependencyObject dependencyObject = view as DependencyObject;
			if (dependencyObject != null)
				Microsoft.Practices.Composite.Presentation.Regions.RegionManager.SetRegionManager(dependencyObject, manager);

			ItemMetadata itemMetadata = new ItemMetadata(view);
			if (!string.IsNullOrEmpty(viewName))
				itemMetadata.Name = viewName;
			this.itemMetadataCollection.Add(itemMetadata);
			return manager;
		}

		/// <summary>Removes a view.</summary>
		public virtual void Remove(object view) {
			ItemMetadata itemMetadata = this.GetItemMetadataOrThrow(view);
			this.itemMetadataCollection.Remove(itemMetadata);

			DependencyObject dependencyObject = view as DependencyObject;
			if ((dependencyObject != null) && (Microsoft.Practices.Composite.Presentation.Regions.RegionManager.GetRegionManager(dependencyObject) == this.RegionManager))
				dependencyObject.ClearValue(Microsoft.Practices.Composite.Presentation.Regions.RegionManager.RegionManagerProperty);
		}

		/// <summary>Marks a view as active.</summary>
		public virtual void Activate(object view) {
			ItemMetadata itemMetadata = this.GetItemMetadataOrThrow(view);
			if (!itemMetadata.IsActive)
				itemMetadata.IsActive = true;
		}

		/// <summary>Marks a view as inactive.</summary>
		public virtual void Deactivate(object view) {
			ItemMetadata itemMetadata = this.GetItemMetadataOrThrow(view);
			if (itemMetadata.IsActive)
				itemMetadata.IsActive = false;
		}

		/// <summary>Returns the view added under a name, or <c>null</c>.</summary>
		public virtual object GetView(string viewName) {
			if (string.IsNullOrEmpty(viewName)) throw new ArgumentException("The view name cannot be null or empty.", "viewName");
			ItemMetadata itemMetadata = this.itemMetadataCollection.FirstOrDefault(i => i.Name == viewName);
			return (itemMetadata != null) ? itemMetadata.Item : null;
		}

		private ItemMetadata GetItemMetadataOrThrow(object view) {
			if (view == null) throw new ArgumentNullException("view");
			ItemMetadata itemMetadata = this.itemMetadataCollection.FirstOrDefault(i => i.Item == view);
			if (itemMetadata == null) throw new ArgumentException("The view is not in the region.", "view");
			return itemMetadata;
		}

		/// <summary>Raises <see cref="PropertyChanged"/>.</summary>
		protected void OnPropertyChanged(string propertyName) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
