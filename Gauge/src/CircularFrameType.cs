namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies a preset of background and rim for a circular gauge.
	/// </summary>
	public enum CircularFrameType {
		CircularOrb,
		None,
		ClippedRectangle,
		CircularGear,
		SemicircularClippedRectangle,
		CircularDarkEdge,
		FanRoundedRectangle,
		SemicircularThickRim,
		CircularTopGradient,
		CircularEclipseShade,
		SemicircularRoundedRectangle,
		RoundedRectangle,
		CircularThickRim,
		CircularThickRimEclipse,
		FanClippedRectangle,
		SemicircularThinRim
	}
}
