namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a marker pointer.
	/// </summary>
	public enum PointerMarkerType {
		Diamond,
		Circle,
		Ellipse,
		Rectangle,
		RoundedRectangle,
		SwordBlunt,
		SwordSharp,
		TriangleBlunt,
		TriangleSharp,
		DoubleCircleBar,
		DoubleRectangleBar,
		DoubleTriangleBar,
		CustomGeometry,
		CustomImage
	}
}
