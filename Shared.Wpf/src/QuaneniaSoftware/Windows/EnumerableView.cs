using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Represents a live view over a sequence that keeps only the items passing a filter, optionally sorted,
	/// and that announces its changes.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	/// <remarks>
	/// The view follows the source when the source implements <see cref="INotifyCollectionChanged"/>.
	/// When an item changes in a way that affects the filter or the sort, call <see cref="Reevaluate"/>.
	/// </remarks>
	public class EnumerableView<T> : IEnumerable<T>, INotifyCollectionChanged {

		private Predicate<T>	filter;
		private List<T>			items = new List<T>();
		private Comparison<T>	sortComparison;
		private IEnumerable<T>	source;

		/// <summary>
		/// Occurs when the view has changed.
		/// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnumerableView{T}"/> class.
		/// </summary>
		/// <param name="source">The source sequence.</param>
		/// <param name="filter">The filter that an item must pass to be in the view, or <c>null</c> to keep all items.</param>
		public EnumerableView(IEnumerable<T> source, Predicate<T> filter) {
			if (source == null)
				throw new ArgumentNullException("source");

			this.source = source;
			this.filter = filter;
			this.items = this.Evaluate();

			INotifyCollectionChanged notifier = source as INotifyCollectionChanged;
			if (notifier != null)
				notifier.CollectionChanged += this.OnSourceCollectionChanged;
		}

		/// <summary>
		/// Gets the number of items in the view.
		/// </summary>
		/// <value>The number of items in the view.</value>
		public int Count {
			get { return items.Count; }
		}

		/// <summary>
		/// Gets or sets the comparison that sorts the view, or <c>null</c> to keep the order of the source.
		/// </summary>
		/// <value>The comparison that sorts the view.</value>
		public Comparison<T> SortComparison {
			get { return sortComparison; }
			set {
				if (sortComparison == value)
					return;
				sortComparison = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Returns the items of the source that pass the filter, in view order.
		/// </summary>
		/// <returns>The list of items.</returns>
		private List<T> Evaluate() {
			List<T> result = new List<T>();
			foreach (T item in source) {
				if ((filter == null) || filter(item))
					result.Add(item);
			}

			if (sortComparison != null) {
				// Stable sort: equal items keep the order of the source
				List<KeyValuePair<int, T>> indexed = new List<KeyValuePair<int, T>>(result.Count);
				for (int index = 0; index < result.Count; index++)
					indexed.Add(new KeyValuePair<int, T>(index, result[index]));
				indexed.Sort((x, y) => {
					int order = sortComparison(x.Value, y.Value);
					return (order != 0 ? order : x.Key.CompareTo(y.Key));
				});
				for (int index = 0; index < result.Count; index++)
					result[index] = indexed[index].Value;
			}
			return result;
		}

		/// <summary>
		/// Returns an enumerator over the items of the view.
		/// </summary>
		/// <returns>An enumerator over the items of the view.</returns>
		public IEnumerator<T> GetEnumerator() {
			return items.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator over the items of the view.
		/// </summary>
		/// <returns>An enumerator over the items of the view.</returns>
		IEnumerator IEnumerable.GetEnumerator() {
			return items.GetEnumerator();
		}

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			NotifyCollectionChangedEventHandler handler = this.CollectionChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Handles a change of the source.
		/// </summary>
		/// <param name="sender">The source.</param>
		/// <param name="e">The event data.</param>
		private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.Refresh();
		}

		/// <summary>
		/// Checks the filter and the sort again for the specified item, after the item has changed.
		/// </summary>
		/// <param name="item">The item that has changed.</param>
		public void Reevaluate(T item) {
			this.Refresh();
		}

		/// <summary>
		/// Brings the view up to date with the source, announcing removed and added items, or a reset when the order changed.
		/// </summary>
		private void Refresh() {
			List<T> newItems = this.Evaluate();
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;

			for (int index = items.Count - 1; index >= 0; index--) {
				T item = items[index];
				if (!newItems.Contains(item)) {
					items.RemoveAt(index);
					this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
				}
			}

			for (int index = 0; index < newItems.Count; index++) {
				T item = newItems[index];
				if (!items.Contains(item)) {
					int insertIndex = Math.Min(index, items.Count);
					items.Insert(insertIndex, item);
					this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, insertIndex));
				}
			}

			bool isSameOrder = (items.Count == newItems.Count);
			for (int index = 0; isSameOrder && (index < items.Count); index++)
				isSameOrder = comparer.Equals(items[index], newItems[index]);
			if (!isSameOrder) {
				items = newItems;
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

	}

}
