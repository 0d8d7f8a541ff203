using System;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// Data for events raised when an item is added to or removed from a collection.
	/// </summary>
	public class CollectionChangeEventArgs<T> : EventArgs {

		private T item;
		private int index;

		/// <summary>Initializes a new instance of the <see cref="CollectionChangeEventArgs{T}"/> class.</summary>
		public CollectionChangeEventArgs(T item) : this(item, -1) {}

		/// <summary>Initializes a new instance of the <see cref="CollectionChangeEventArgs{T}"/> class.</summary>
		public CollectionChangeEventArgs(T item, int index) {
			this.item = item;
			this.index = index;
		}

		/// <summary>Gets the item.</summary>
		public T Item {
			get { return item; }
		}

		/// <summary>Gets the item's index, or -1 if unknown.</summary>
		public int Index {
			get { return index; }
		}
	}
}
