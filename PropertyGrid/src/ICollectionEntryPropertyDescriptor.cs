namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a property descriptor for one entry of a collection, which can remove that entry.
	/// </summary>
	public interface ICollectionEntryPropertyDescriptor {

		/// <summary>
		/// Gets a value indicating whether the entry can be removed from its collection.
		/// </summary>
		/// <value><c>true</c> if the entry can be removed; otherwise, <c>false</c>.</value>
		bool CanRemove { get; }

		/// <summary>
		/// Removes the entry from its collection.
		/// </summary>
		void Remove();

	}

}
