namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the rim of a rectangular gauge.
	/// </summary>
	public enum RectangularRimType {
		None,
		ClippedRectangle,
		CustomRimGeometry,
		CustomRimImage,
		RectangleGradient,
		RoundedRectangleDarkerGradient,
		RoundedRectangleLightGradient,
		RoundedRectangleThinRim,
		RoundedSideThickRim,
		RoundedSideThinRim
	}
}
