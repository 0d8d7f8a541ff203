namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the look of a toggle switch.
	/// </summary>
	public enum ToggleSwitchType {
		Circular,
		Flat
	}
}
