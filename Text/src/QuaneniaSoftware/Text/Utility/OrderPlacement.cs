namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// Where an object goes relative to another in an <see cref="Ordering"/>.
	/// </summary>
	public enum OrderPlacement {
		/// <summary>The object goes before the other.</summary>
		Before,
		/// <summary>The object goes after the other.</summary>
		After,
	}
}
