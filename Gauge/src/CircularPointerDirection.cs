namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the way a pointer turns on a full circle.
	/// </summary>
	public enum CircularPointerDirection {
		Normal,
		Clockwise,
		Counterclockwise,
		ShortestDistance
	}
}
