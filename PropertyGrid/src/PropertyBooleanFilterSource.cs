namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies the flag of a property that a boolean filter reads.
	/// </summary>
	public enum PropertyBooleanFilterSource {
		/// <summary>
		/// Whether the value can be reset.
		/// </summary>
		CanReset,

		/// <summary>
		/// Whether the value is limited to the standard values.
		/// </summary>
		IsLimitedToStandardValues,

		/// <summary>
		/// Whether the property can be merged.
		/// </summary>
		IsMergable,

		/// <summary>
		/// Whether the value is modified.
		/// </summary>
		IsModified,

		/// <summary>
		/// Whether the value is read-only.
		/// </summary>
		IsReadOnly,
	}

}
