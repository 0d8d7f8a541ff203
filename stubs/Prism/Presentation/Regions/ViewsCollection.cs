// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Linq;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// The views of a region's item list that pass a filter, kept up to date as items and their metadata change.
	/// </summary>
	public class ViewsCollection : IViewsCollection {

		private readonly ObservableCollection<ItemMetadata> subjectCollection;
		private readonly Predicate<ItemMetadata> filter;
		private readonly List<ItemMetadata> watched = new List<ItemMetadata>();
		private List<object> filteredItems = new List<object>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ViewsCollection"/> class.
		/// </summary>
		/// <param name="list">The region's items.</param>
		/// <param name="filter">The filter; <c>null</c> keeps every item.</param>
		public ViewsCollection(ObservableCollection<ItemMetadata> list, Predicate<ItemMetadata> filter) {
			if (list == null) throw new ArgumentNullException("list");
			this.subjectCollection = list;
			this.filter = filter;
			this.subjectCollection.CollectionChanged += this.OnSubjectCollectionChanged;
			this.Refresh();
		}

		/// <summary>Occurs when views enter or leave the list.</summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>Returns whether the view is in the list.</summary>
		public bool Contains(object value) {
			return this.filteredItems.Contains(value);
		}

		/// <summary>Returns an enumerator over the views.</summary>
		public IEnumerator<object> GetEnumerator() {
			return this.filteredItems.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		private void OnSubjectCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.Refresh();
		}

		private void OnItemMetadataChanged(object sender, EventArgs e) {
			this.Refresh();
		}

		/// <summary>
		/// Watches the current items, recomputes the list and reports what left and what came.
		/// </summary>
		private void Refresh() {
			foreach (ItemMetadata item in this.watched)
				item.MetadataChanged -= this.OnItemMetadataChanged;
			this.watched.Clear();
			foreach (ItemMetadata item in this.subjectCollection) {
				item.MetadataChanged += this.OnItemMetadataChanged;
				this.watched.Add(item);
			}

			List<object> oldItems = this.filteredItems;
			List<object> newItems = this.subjectCollection.Where(i => (this.filter == null) || this.filter(i)).Select(i => i.Item).ToList();
			this.filteredItems = newItems;

			for (int index = oldItems.Count - 1; index >= 0; index--) {
				if (!newItems.Contains(oldItems[index])) {
					object removed = oldItems[index];
					oldItems.RemoveAt(index);
					this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, index));
				}
			}
			for (int index = 0; index < newItems.Count; index++) {
				if (!oldItems.Contains(newItems[index])) {
					oldItems.Insert(Math.Min(index, oldItems.Count), newItems[index]);
					this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems[index], index));
				}
			}
		}

		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			NotifyCollectionChangedEventHandler handler = this.CollectionChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
