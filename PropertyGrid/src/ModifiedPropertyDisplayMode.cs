namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies how a modified property value is shown.
	/// </summary>
	public enum ModifiedPropertyDisplayMode {
		/// <summary>
		/// The value of a modified property is shown in bold.
		/// </summary>
		BoldValue,
	}

}
