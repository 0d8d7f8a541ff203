namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the way a marker shape faces on a circular scale: Center points outwards, Right (outside the scale) points inwards.
	/// </summary>
	public enum CircularPointerOrientation {
		Center,
		Right
	}
}
