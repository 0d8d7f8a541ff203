namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// How a horizontal location is turned into a text position.
	/// </summary>
	public enum LocationToPositionAlgorithm {
		BestFit,
		Absolute,
	}
}
