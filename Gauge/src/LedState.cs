namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the state of a LED.
	/// </summary>
	public enum LedState {
		On,
		Off,
		Blink
	}
}
