namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a bar pointer.
	/// </summary>
	public enum PointerBarType {
		Rectangle,
		RoundedRectangle,
		SegmentedRectangle,
		SegmentedRoundedRectangle,
		CircleBulbRectangle,
		CircleBulbRoundedRectangle
	}
}
