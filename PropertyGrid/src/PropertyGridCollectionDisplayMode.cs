namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies how collection properties are shown.
	/// </summary>
	public enum PropertyGridCollectionDisplayMode {
		/// <summary>
		/// A collection property can be expanded into its items, added to and removed from.
		/// </summary>
		Default,

		/// <summary>
		/// A collection property is shown as a plain property.
		/// </summary>
		CollectionPropertyOnly,
	}

}
