namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides the members common to every item shown in a <see cref="PropertyGrid"/>: a category, a category editor or a property.
	/// </summary>
	public interface IDataAccessor {

		/// <summary>
		/// Gets the description of the item.
		/// </summary>
		/// <value>The description of the item.</value>
		string Description { get; }

		/// <summary>
		/// Gets the name displayed for the item.
		/// </summary>
		/// <value>The name displayed for the item.</value>
		string DisplayName { get; }

		/// <summary>
		/// Gets the importance of the item when sorting.
		/// </summary>
		/// <value>One of the <see cref="PropertyGridSortImportance"/> values.</value>
		PropertyGridSortImportance SortImportance { get; }

	}

}
