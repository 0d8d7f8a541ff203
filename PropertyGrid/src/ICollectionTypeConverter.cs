namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a type converter that can create items for a collection property and add them to it.
	/// </summary>
	public interface ICollectionTypeConverter {

		/// <summary>
		/// Adds an item to the collection of the specified property.
		/// </summary>
		/// <param name="propertyDataAccessor">The collection property.</param>
		/// <param name="item">The item to add.</param>
		/// <returns><c>true</c> if the item was added; otherwise, <c>false</c>.</returns>
		bool AddItem(IPropertyDataAccessor propertyDataAccessor, object item);

		/// <summary>
		/// Returns whether an item can be added to the collection of the specified property.
		/// </summary>
		/// <param name="propertyDataAccessor">The collection property.</param>
		/// <returns><c>true</c> if an item can be added; otherwise, <c>false</c>.</returns>
		bool CanAddItem(IPropertyDataAccessor propertyDataAccessor);

		/// <summary>
		/// Creates a new item for the collection of the specified property.
		/// </summary>
		/// <param name="propertyDataAccessor">The collection property.</param>
		/// <returns>The new item.</returns>
		object CreateItem(IPropertyDataAccessor propertyDataAccessor);

	}

}
