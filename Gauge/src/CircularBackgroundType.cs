namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the background of a circular gauge.
	/// </summary>
	public enum CircularBackgroundType {
		CircularOrb,
		None,
		CircularDarkEdge,
		CircularEclipseShade,
		CircularSideGradient,
		CircularTopGradient,
		CustomBackgroundGeometry,
		CustomBackgroundImage,
		FanSideGradient,
		FanTopGradient,
		SemicircularOrb,
		SemicircularSideGradient,
		SemicircularTopGradient
	}
}
