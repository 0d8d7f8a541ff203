namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies whether the text of a digital label scrolls.
	/// </summary>
	public enum DigitalCharacterScrollState {
		Stopped,
		Scrolling
	}
}
