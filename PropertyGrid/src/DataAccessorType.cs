namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies the kind of data accessor of an item.
	/// </summary>
	public enum DataAccessorType {
		/// <summary>
		/// No data accessor.
		/// </summary>
		None,

		/// <summary>
		/// A category.
		/// </summary>
		Category,

		/// <summary>
		/// A category editor.
		/// </summary>
		CategoryEditor,

		/// <summary>
		/// A property.
		/// </summary>
		Property,
	}

}
