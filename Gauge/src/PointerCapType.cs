namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a pointer cap.
	/// </summary>
	public enum PointerCapType {
		CircleConcave,
		CircleConvex,
		CircleFlat,
		CircleShiny,
		GearConcave,
		GearConvex,
		GearFlat,
		GearShiny,
		CustomGeometry,
		CustomImage
	}
}
