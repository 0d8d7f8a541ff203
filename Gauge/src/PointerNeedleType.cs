namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a needle pointer.
	/// </summary>
	public enum PointerNeedleType {
		Rectangle,
		RoundedRectangle,
		TriangleBlunt,
		TriangleSharp,
		SwordBlunt,
		SwordSharp,
		Teardrop,
		Knob,
		PivotRectangle,
		PivotRoundedRectangle,
		PivotTriangleBlunt,
		PivotTriangleSharp,
		PivotSwordBlunt,
		PivotSwordSharp,
		PivotTeardrop,
		CustomGeometry,
		CustomImage
	}
}
