namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies how the interval between ticks is applied.
	/// </summary>
	public enum IntervalType {
		Auto,
		Logarithmic
	}
}
