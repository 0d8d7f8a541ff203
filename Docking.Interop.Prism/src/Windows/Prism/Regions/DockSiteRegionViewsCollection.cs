using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;

using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;

namespace QuaneniaSoftware.Windows.Prism.Regions {
	/// <summary>
	/// Represents a collection of the views for a particular <see cref="Microsoft.Practices.Composite.Regions.IRegion" />.
	/// </summary>
	/// <remarks>
	/// This class adds fields and methods to control the sort order of the
	/// collection of views.
	/// </remarks>
	public class DockSiteRegionViewsCollection : IViewsCollection
	{

		private ObservableCollection<ItemMetadata> collection;
		private EnumerableView<ItemMetadata> collectionView;
		private List<ItemMetadata> forwards;
		private Comparison<object> sortComparison;
		private NotifyCollectionChangedEventHandler eventHandler;
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DockSiteRegionViewsCollection" /> class.
		/// </summary>
		/// <param name="collection">The <see cref="ObservableCollection{T}" /> to use for the views collection.</param>
		/// <param name="filter">The filter.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="collection" /> is a null reference.</exception>
		public DockSiteRegionViewsCollection(ObservableCollection<ItemMetadata> collection, Predicate<ItemMetadata> filter) {
			if (collection == null) throw new ArgumentNullException("collection");

			this.collectionView = new EnumerableView<ItemMetadata>(collection, filter);
			this.collectionView.CollectionChanged += CollectionViewOnCollectionChanged;

			this.forwards = new List<ItemMetadata>();

			this.collection = collection;
			this.collection.CollectionChanged += CollectionOnCollectionChanged;

			//watch all the items
			WatchAll();
		}
		#endregion

		#region SortComparison

		/// <summary>
		/// Gets setter to control how the <see cref="ViewsCollection"/> will be sorted.
		/// If it is set to null, no sorting is done.
		/// </summary>
		/// <returns><see cref="Comparison{T}"/></returns>
		public Comparison<object> SortComparison {
			get { return sortComparison; }
			set {
				if (sortComparison == value) return;
				sortComparison = value;
				collectionView.SortComparison = value == null ? (Comparison<ItemMetadata>)null : ItemMetadataComparer;
			}
		}

		#endregion

		#region IViewsCollection Members

		public IEnumerator<object> GetEnumerator() {
			return collectionView.Select(i => i.Item).ToList().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return ((System.Collections.IEnumerable)collectionView.Select(i => i.Item).ToList()).GetEnumerator();
		}

		/// <summary>
		/// Occurs when the collection has changed.
		/// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged {
			add {
				NotifyCollectionChangedEventHandler existedHandler;
				do {
					existedHandler = eventHandler;
					var newHandler = (NotifyCollectionChangedEventHandler)Delegate.Combine(existedHandler, value);
					if (Interlocked.CompareExchange(ref eventHandler, newHandler, existedHandler) == existedHandler) {
						return;
					}
				}
				while (true);
			}
			remove {
				NotifyCollectionChangedEventHandler existedHandler;
				do {
					existedHandler = eventHandler;
					var newHandler = (NotifyCollectionChangedEventHandler)Delegate.Remove(existedHandler, value);
					if (Interlocked.CompareExchange(ref eventHandler, newHandler, existedHandler) == existedHandler) {
						return;
					}
				}
				while (true);
			}
		}

		/// <summary>
		/// Determines whether the specified value is contained in the collection.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>True if the value is contained in the lookup collection</returns>
		public bool Contains(object value) {
			return collectionView.Any(i => i.Item == value);
		}

		#endregion

		#region Methods


		private void Watch(ItemMetadata item) {
			if (item == null) return;
			if (forwards.Contains(item))
				return;

			item.MetadataChanged += ItemOnMetadataChanged;
			this.forwards.Add(item);
		}

		private void WatchAll() {
			ResetForwards();
			foreach (var item in this.collection) {
				item.MetadataChanged += ItemOnMetadataChanged;
				this.forwards.Add(item); ;
			}
		}

		private void Watch(IList items) {
			if (items == null) return;

			foreach (var item in items)
				Watch(item as ItemMetadata);
		}

		private void Unwatch(ItemMetadata item) {
			if (item == null) return;
			
			if (!this.forwards.Contains(item))
				return;

			item.MetadataChanged -= ItemOnMetadataChanged;
			this.forwards.Remove(item);
		}

		private void ResetForwards() {
			foreach (var forward in forwards)
				forward.MetadataChanged -= ItemOnMetadataChanged;
			this.forwards.Clear();
		}

		private void Unwatch(IList items) {
			if (items == null) return;

			foreach (var item in items)
				Unwatch(item as ItemMetadata);
		}

		private void OnMetadataChanged(NotifyCollectionChangedEventArgs args) {
			NotifyCollectionChangedEventHandler handler = eventHandler;
			if (handler != null) handler(this, args);
		}




		#endregion
		#region Event Handlers

		private void CollectionViewOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args) {
			NotifyCollectionChangedEventArgs newArgs = null;

			List<object> oldItems = null;
			if (args.OldItems != null) oldItems = args.OldItems.Cast<ItemMetadata>().Select(i => i.Item).ToList();

			List<object> newItems = null;
			if (args.NewItems != null) newItems = args.NewItems.Cast<ItemMetadata>().Select(i => i.Item).ToList();

			switch (args.Action) {
				case NotifyCollectionChangedAction.Add:
					newArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, args.NewStartingIndex); ;
					break;
				case NotifyCollectionChangedAction.Remove:
					newArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, args.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Replace:
					newArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, args.OldStartingIndex);

					break;
				case NotifyCollectionChangedAction.Move:
					newArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, oldItems, args.NewStartingIndex, args.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					newArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
					break;
				default:
					break;
			}

			OnMetadataChanged(newArgs);
		}

		/// <summary>
		/// Handles when the items on the collection have changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ItemOnMetadataChanged(object sender, EventArgs eventArgs) {
			var item = sender as ItemMetadata;
			if (item != null)
				collectionView.Reevaluate(item);
		}

		/// <summary>
		/// Handles when the collection has changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void CollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs) {
			switch (eventArgs.Action) {
				case NotifyCollectionChangedAction.Add:
					Watch(eventArgs.NewItems);
					break;
				case NotifyCollectionChangedAction.Remove:
					Unwatch(eventArgs.OldItems);
					break;
				case NotifyCollectionChangedAction.Replace:
					Unwatch(eventArgs.OldItems);
					Watch(eventArgs.NewItems);
					break;
				case NotifyCollectionChangedAction.Move:
					break;
				case NotifyCollectionChangedAction.Reset:
					ResetForwards();
					break;

			}
		}
		#endregion

		#region Sorting Logic
		private int ItemMetadataComparer(ItemMetadata x, ItemMetadata y) {
			return this.SortComparison(x.Item, y.Item);
		}
		#endregion
	}
}
