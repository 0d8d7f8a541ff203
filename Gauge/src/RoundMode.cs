namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies how a value is rounded before it is shown.
	/// </summary>
	public enum RoundMode {
		Round,
		AlwaysWhole,
		DirectionalAsymmetricTwoPlace,
		HundredThousand
	}
}
