namespace QuaneniaSoftware.Products.PropertyGrid
{
	/// <summary>
	/// Specifies the names of the string resources of the QuaneniaSoftware.PropertyGrid assembly.
	/// </summary>
	public enum SRName
	{
		/// <summary>
		/// The default title of the category of properties that have none.
		/// </summary>
		DefaultMiscCategoryTitle,

		/// <summary>
		/// The header of the name column of a PropertyGrid.
		/// </summary>
		PropertyGridNameColumnHeader,

		/// <summary>
		/// The header of the value column of a PropertyGrid.
		/// </summary>
		PropertyGridValueColumnHeader,

		/// <summary>
		/// The text of the context menu item that resets a property value.
		/// </summary>
		UIPropertyGridContextMenuResetPropertyValueText,

		/// <summary>
		/// The text of the context menu item that shows or hides the summary.
		/// </summary>
		UIPropertyGridContextMenuToggleSummaryVisibilityText,
	}
}
