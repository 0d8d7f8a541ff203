namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the glass effect drawn over a circular gauge.
	/// </summary>
	public enum CircularGlassType {
		None,
		Circular,
		CircularGear,
		Fan,
		Semicircular
	}
}
