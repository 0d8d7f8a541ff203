namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of the dots of a dot-matrix character.
	/// </summary>
	public enum DotMatrixShapeType {
		Ellipse,
		Rectangle
	}
}
