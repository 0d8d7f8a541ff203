using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a data accessor for a category, which holds the accessors shown under it.
	/// </summary>
	public interface ICategoryDataAccessor : IDataAccessor {

		/// <summary>
		/// Gets the accessors of the category.
		/// </summary>
		/// <value>The <see cref="DataAccessorCollection"/> of the category.</value>
		DataAccessorCollection Accessors { get; }

	}

}
