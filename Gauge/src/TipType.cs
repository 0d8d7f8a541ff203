namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the tip of a pointed shape.
	/// </summary>
	public enum TipType {
		Blunt,
		Sharp
	}
}
