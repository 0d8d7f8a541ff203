namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies the importance of an item when sorting; items of a lower value come first.
	/// </summary>
	public enum PropertyGridSortImportance {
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
		Properties,
	}

}
