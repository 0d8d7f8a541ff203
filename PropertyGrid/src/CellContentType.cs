namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies the content of a cell.
	/// </summary>
	public enum CellContentType {
		/// <summary>
		/// The display member binding if there is one, otherwise the presenter content.
		/// </summary>
		Auto,

		/// <summary>
		/// Only the display member binding.
		/// </summary>
		DisplayMemberOnly,

		/// <summary>
		/// Only the presenter content.
		/// </summary>
		PresenterContentOnly,
	}

}
