namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies which end of a text too long for a digital label is shown.
	/// </summary>
	public enum DigitalCharacterOverflowAlignment {
		Left,
		Right
	}
}
