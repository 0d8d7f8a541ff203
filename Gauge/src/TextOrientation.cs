namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies how a label's text is oriented.
	/// </summary>
	public enum TextOrientation {
		Normal,
		Rotated,
		RotatedAdjusted
	}
}
