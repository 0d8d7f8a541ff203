using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// The default <see cref="IKeyedObservableCollection{T}"/>.
	/// </summary>
	public class KeyedObservableCollection<T> : ObservableCollection<T>, IKeyedObservableCollection<T> where T : IKeyedObject {

		/// <summary>Gets the first item with a key, or the default value.</summary>
		public T this[string key] {
			get {
				int index = this.IndexOf(key);
				return (index >= 0 ? this[index] : default(T));
			}
		}

		/// <summary>Returns whether an item has the key.</summary>
		public bool Contains(string key) {
			return this.IndexOf(key) >= 0;
		}

		/// <summary>Returns the index of the first item with the key, or -1.</summary>
		public int IndexOf(string key) {
			for (int index = 0; index < this.Count; index++) {
				T item = this[index];
				if (item != null && item.Key == key)
					return index;
			}
			return -1;
		}

		/// <summary>Removes the first item with the key; returns whether it was found.</summary>
		public bool Remove(string key) {
			int index = this.IndexOf(key);
			if (index < 0)
				return false;
			this.RemoveAt(index);
			return true;
		}
	}
}
