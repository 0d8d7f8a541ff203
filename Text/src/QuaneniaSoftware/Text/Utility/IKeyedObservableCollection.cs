using System.Collections.Generic;
using System.Collections.Specialized;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// An observable list of keyed objects that can be found by key.
	/// </summary>
	public interface IKeyedObservableCollection<T> : IList<T>, INotifyCollectionChanged where T : IKeyedObject {

		/// <summary>Gets the item with a key, or the default value.</summary>
		T this[string key] { get; }

		/// <summary>Returns whether an item has the key.</summary>
		bool Contains(string key);

		/// <summary>Returns the index of the item with the key, or -1.</summary>
		int IndexOf(string key);

		/// <summary>Removes the item with the key; returns whether it was found.</summary>
		bool Remove(string key);
	}
}
