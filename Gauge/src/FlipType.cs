namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies how a shape's coordinates are flipped: Coordinates lays the shape along the X axis, tip to the right.
	/// </summary>
	public enum FlipType {
		Coordinates
	}
}
