namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies the string of a property that a string filter reads.
	/// </summary>
	public enum PropertyStringFilterSource {
		/// <summary>
		/// The category.
		/// </summary>
		Category,

		/// <summary>
		/// The description.
		/// </summary>
		Description,

		/// <summary>
		/// The display name.
		/// </summary>
		DisplayName,

		/// <summary>
		/// The property name.
		/// </summary>
		ValueName,

		/// <summary>
		/// The name of the value type.
		/// </summary>
		ValueType,
	}

}
