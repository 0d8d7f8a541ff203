namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies when the tick at an end of a scale is shown.
	/// </summary>
	public enum TickVisibility {
		Always,
		Never,
		OnInterval
	}
}
