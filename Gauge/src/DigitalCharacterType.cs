namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the kind of characters a digital gauge shows.
	/// </summary>
	public enum DigitalCharacterType {
		Segment14Normal,
		DotMatrix5By7Ellipse,
		DotMatrix5By7Rectangle,
		Segment7Normal,
		Segment7Trapezoid
	}
}
