namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a tick mark.
	/// </summary>
	public enum TickMarkType {
		Rectangle,
		Diamond,
		Ellipse,
		RoundedRectangle,
		SwordBlunt,
		SwordSharp,
		TriangleBlunt,
		TriangleSharp,
		CustomGeometry,
		CustomImage
	}
}
