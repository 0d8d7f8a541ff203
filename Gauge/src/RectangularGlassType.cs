namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the glass effect drawn over a rectangular gauge.
	/// </summary>
	public enum RectangularGlassType {
		None,
		ClippedRectangle,
		Rectangle,
		RoundedRectangle,
		RoundedSideRectangle
	}
}
