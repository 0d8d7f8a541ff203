namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies a preset of background and rim for a rectangular gauge.
	/// </summary>
	public enum RectangularFrameType {
		None,
		ClippedRectangle,
		RectangleGradient,
		RoundedRectangleDarkerGradient,
		RoundedRectangleLightGradient,
		RoundedRectangleThinRim,
		RoundedSideThickRim,
		RoundedSideThinRim
	}
}
