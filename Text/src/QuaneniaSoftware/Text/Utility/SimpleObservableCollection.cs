using System;
using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// A list that raises an event for each item added or removed.
	/// </summary>
	public class SimpleObservableCollection<T> : Collection<T> {

		/// <summary>Occurs after an item is added.</summary>
		public event EventHandler<CollectionChangeEventArgs<T>> ItemAdded;

		/// <summary>Occurs after an item is removed.</summary>
		public event EventHandler<CollectionChangeEventArgs<T>> ItemRemoved;

		/// <summary>Adds several items.</summary>
		public void AddRange(System.Collections.Generic.IEnumerable<T> items) {
			if (items == null)
				throw new ArgumentNullException("items");
			foreach (T item in items)
				this.Add(item);
		}

		/// <summary>Returns the items as an array.</summary>
		public T[] ToArray() {
			T[] result = new T[this.Count];
			this.CopyTo(result, 0);
			return result;
		}

		protected override void ClearItems() {
			T[] items = this.ToArray();
			base.ClearItems();
			for (int index = 0; index < items.Length; index++)
				this.OnItemRemoved(new CollectionChangeEventArgs<T>(items[index], index));
		}

		protected override void InsertItem(int index, T item) {
			base.InsertItem(index, item);
			this.OnItemAdded(new CollectionChangeEventArgs<T>(item, index));
		}

		protected override void RemoveItem(int index) {
			T item = this[index];
			base.RemoveItem(index);
			this.OnItemRemoved(new CollectionChangeEventArgs<T>(item, index));
		}

		protected override void SetItem(int index, T item) {
			T oldItem = this[index];
			base.SetItem(index, item);
			this.OnItemRemoved(new CollectionChangeEventArgs<T>(oldItem, index));
			this.OnItemAdded(new CollectionChangeEventArgs<T>(item, index));
		}

		/// <summary>Raises <see cref="ItemAdded"/>.</summary>
		protected virtual void OnItemAdded(CollectionChangeEventArgs<T> e) {
			EventHandler<CollectionChangeEventArgs<T>> handler = this.ItemAdded;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="ItemRemoved"/>.</summary>
		protected virtual void OnItemRemoved(CollectionChangeEventArgs<T> e) {
			EventHandler<CollectionChangeEventArgs<T>> handler = this.ItemRemoved;
			if (handler != null)
				handler(this, e);
		}
	}
}
