namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the background of a rectangular gauge.
	/// </summary>
	public enum RectangularBackgroundType {
		None,
		ClippedRectangle,
		CustomBackgroundGeometry,
		CustomBackgroundImage,
		RoundedRectangleDarkGradient,
		RoundedRectangleLightGradient,
		RoundedSide
	}
}
