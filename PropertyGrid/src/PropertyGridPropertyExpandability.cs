namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies how properties can be expanded into sub-properties.
	/// </summary>
	public enum PropertyGridPropertyExpandability {
		/// <summary>
		/// The type converter of the property decides.
		/// </summary>
		Default,

		/// <summary>
		/// No property is expanded.
		/// </summary>
		None,

		/// <summary>
		/// Properties whose converter is the plain TypeConverter are expanded as well.
		/// </summary>
		ForceSimple,

		/// <summary>
		/// Every property that is not of a primitive type is expanded.
		/// </summary>
		ForceAlways,
	}

}
