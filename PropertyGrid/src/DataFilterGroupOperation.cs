namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies how a filter group combines the results of its filters.
	/// </summary>
	public enum DataFilterGroupOperation {
		/// <summary>
		/// The group filters out an item when every filter filters it out.
		/// </summary>
		And,

		/// <summary>
		/// The group filters out an item when any filter filters it out.
		/// </summary>
		Or,
	}

}
