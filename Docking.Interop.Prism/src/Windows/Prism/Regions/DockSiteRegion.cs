/*
 * Implements a Prism region for a dock site by keeping one observable list of ItemMetadata
 * wrappers, one per view, that records the view's optional name and its active flag. Add wraps a
 * view, rejects duplicate views or names, attaches a region manager to dependency-object views and
 * appends the wrapper, while Activate and Deactivate flip the wrapper's flag. Views and
 * ActiveViews are lazily built live collections over that same list, the latter filtered by
 * IsActive, and both follow SortComparison. Removals requested while Add is inserting are queued
 * and applied once the insert finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using QuaneniaSoftware.Products.Docking.Interop.Prism;
using QuaneniaSoftware.Shared;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;

namespace QuaneniaSoftware.Windows.Prism.Regions {
	/// <summary>
	/// Represents a region that contains multiple views.
	/// </summary>
	public sealed class DockSiteRegion: ObservableObjectBase, IRegion {

		/// <summary>
		/// A view that is not in the region makes GetItemMetadata throw an ArgumentException; the
		/// flag is only written when it actually changes.
		/// </summary>
		public void Activate(object view) {
			ItemMetadata itemMetadata = this.GetItemMetadata(view, true);

			if (!itemMetadata.IsActive)
				itemMetadata.IsActive = true;
		}

		public IViewsCollection ActiveViews {
			get {
				if (this.activeViews == null) {
					// Built once and cached; the predicate keeps only wrappers whose IsActive is
					// true, so activation changes show up here.
					this.activeViews = new DockSiteRegionViewsCollection(this.ItemMetadataCollection, (p) => p.IsActive);
					this.activeViews.SortComparison = this.sortComparison;
				}
				return this.activeViews;
			}
		}

		public IRegionManager Add(object view) {
			return this.Add(view, null, false);
		}

		public IRegionManager Add(object view, string viewName) {
			return this.Add(view, viewName, false);
		}

		public IRegionManager Add(object view, string viewName, bool createRegionManagerScope) {
			// With a scope, a fresh region manager is attached to the view and returned; otherwise
			// the region's own RegionManager is used, which is null if it was never set.
			IRegionManager scopedRegionManager = createRegionManagerScope ? RegionManager.CreateRegionManager() : this.RegionManager;
			this.Add(view, viewName, scopedRegionManager);
			return scopedRegionManager;
		}

		public IRegionBehaviorCollection Behaviors {
			get {
				if (this.behaviors == null) this.behaviors = new RegionBehaviorCollection(this);
				return this.behaviors;
			}
		}

		public object Context {
			get { return this.context; }
			set {
				if (this.context != value) {
					this.context = value;
					this.NotifyPropertyChanged("Context");
				}
			}
		}

		public void Deactivate(object view) {
			// Unlike Activate, an unknown view is ignored here, though a null view still throws.
			ItemMetadata itemMetadata = this.GetItemMetadata(view, false);
			if (itemMetadata == null) return;
			if (itemMetadata.IsActive)
				itemMetadata.IsActive = false;
		}

		/// <summary>
		/// Retrieves the view with the given name in the region.
		/// </summary>
		/// <param name="viewName">Name of the view to retrieve.</param>
		/// <returns>The view object matching the given name, or <c>null</c>, if no such view can be found.</returns>
		public object GetView(string viewName) {
			if (string.IsNullOrEmpty(viewName))
				throw new ArgumentException(SR.GetString(SRName.ExStringCannotBeNullOrEmpty), "viewName");

			// Add keeps names unique, so at most one wrapper can match.
			ItemMetadata itemMetadata = this.ItemMetadataCollection.FirstOrDefault(p => p.Name == viewName);
			return itemMetadata != null ? itemMetadata.Item : null;
		}

		public string Name {
			get { return this.name; }
			set {
				// The name is write-once: assigning the same value again is allowed and re-raises
				// the notification, but a different value throws.
				if ((this.name != null) && (this.name != value)) throw new InvalidOperationException(SR.GetString(SRName.ExRegionNameCannotBeChanged));
				if (string.IsNullOrEmpty(value)) throw new ArgumentException(SR.GetString(SRName.ExStringCannotBeNullOrEmpty), "value");
				this.name = value;
				this.NotifyPropertyChanged("Name");
			}
		}

		public IRegionManager RegionManager {
			get { return this.regionManager; }
			set {
				if (this.regionManager != value) {
					this.regionManager = value;
					this.NotifyPropertyChanged("RegionManager");
				}
			}
		}

		public void Remove(object view) {
			ItemMetadata itemMetadata = this.GetItemMetadata(view, false);
			if (itemMetadata != null) {
				// ObservableCollection refuses changes made from inside its own change
				// notification, so a removal triggered while Add is inserting is queued for Add's
				// finally block.
				if (this.isInternalCall) {
					if (this.removedItems == null)
						this.removedItems = new List<ItemMetadata>();
					this.removedItems.Add(itemMetadata);
				}
				else
					this.ItemMetadataCollection.Remove(itemMetadata);
			}

			// The attached region manager is cleared only when it is this region's manager, so a
			// view given its own scoped manager keeps it; this runs even when the view was not in
			// the region.
			DependencyObject dependencyObject = view as DependencyObject;

			if (dependencyObject != null) {
				if (Microsoft.Practices.Composite.Presentation.Regions.RegionManager.GetRegionManager(dependencyObject) == this.RegionManager) {
					dependencyObject.ClearValue(Microsoft.Practices.Composite.Presentation.Regions.RegionManager.RegionManagerProperty);
				}
			}
		}

		public Comparison<object> SortComparison {
			get { return this.sortComparison; }
			set {
				// Collections already created get the new comparison now; ones created later copy
				// it in their getters.
				if (this.sortComparison == value) return;
				this.sortComparison = value;
				if (this.activeViews != null)
					this.activeViews.SortComparison = this.sortComparison;
				if (this.views != null)
					this.views.SortComparison = this.sortComparison;
				this.NotifyPropertyChanged("SortComparison");
			}
		}

		public IViewsCollection Views {
			get {
				if (this.views == null) {
					// A null filter means every view in the region is included.
					this.views = new DockSiteRegionViewsCollection(this.ItemMetadataCollection, null);
					this.views.SortComparison = this.sortComparison;
				}
				return this.views;
			}
		}

		private void Add(object view, string viewName, IRegionManager scopedRegionManager) {
			// The comparison is by reference, because both operands are typed as object.
			if (this.ItemMetadataCollection.Any(p => p.Item == view))
				throw new InvalidOperationException(SR.GetString(SRName.ExRegionViewAlreadyExists));

			ItemMetadata itemMetadata = new ItemMetadata(view);

			if (!string.IsNullOrEmpty(viewName)) {
				if (this.ItemMetadataCollection.Any(p => p.Name == viewName))
					throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, SR.GetString(SRName.ExRegionViewNameAlreadyExists), viewName));
				itemMetadata.Name = viewName;
			}

			DependencyObject dependencyObject = view as DependencyObject;
			// The manager is attached before insertion, so handlers reacting to the insert can
			// already read it.
			if (dependencyObject != null) Microsoft.Practices.Composite.Presentation.Regions.RegionManager.SetRegionManager(dependencyObject, scopedRegionManager);

			try {
				this.isInternalCall = true;
				this.ItemMetadataCollection.Add(itemMetadata);
			}
			finally {
				// Runs even if a change handler throws, so the flag never stays set and queued
				// removals are still applied.
				this.isInternalCall = false;
				if (this.removedItems != null) {
					foreach (ItemMetadata removedItem in this.removedItems)
						this.ItemMetadataCollection.Remove(removedItem);
					this.removedItems = null;
				}
			}
		}

		private ItemMetadata GetItemMetadata(object view, bool throwIfNotFound) {
			if (view == null)
				throw new ArgumentNullException("view");

			ItemMetadata itemMetadata = this.ItemMetadataCollection.FirstOrDefault(p => p.Item == view);

			if ((itemMetadata == null) && (throwIfNotFound))
				throw new ArgumentException(SR.GetString(SRName.ExRegionViewNotFound), "view");

			return itemMetadata;
		}

		private ObservableCollection<ItemMetadata> ItemMetadataCollection {
			get {
				if (this.itemMetadataCollection == null) this.itemMetadataCollection = new ObservableCollection<ItemMetadata>();
				return this.itemMetadataCollection;
			}
		}

		private DockSiteRegionViewsCollection activeViews;
		private IRegionBehaviorCollection behaviors;
		private object context;
		/// <summary>
		/// True only while Add is inserting a wrapper into the list.
		/// </summary>
		bool isInternalCall;
		private ObservableCollection<ItemMetadata> itemMetadataCollection;
		private string name;
		private IRegionManager regionManager;
		/// <summary>
		/// Null whenever no removal is pending.
		/// </summary>
		private List<ItemMetadata> removedItems;
		private Comparison<object> sortComparison;
		private DockSiteRegionViewsCollection views;
	}
}
