namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the direction in which a shape points.
	/// </summary>
	public enum ArrowDirection {
		Up,
		Down,
		Left,
		Right
	}
}
