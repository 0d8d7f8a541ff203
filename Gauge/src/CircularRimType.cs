/*
 * Lists the rim styles a circular gauge can have; the members take implicit values counted from
 * zero in the order declared, so reordering them changes their numbers.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the rim of a circular gauge.
	/// </summary>
	public enum CircularRimType {
		/// <summary>
		/// Being first, this member has the value 0, so it is what default(CircularRimType) gives.
		/// </summary>
		CircularMediumRim,
		None,
		CircularGearRim,
		CircularNoRimMediumGradient,
		CircularNoRimSideGradient,
		CircularThickRim,
		CircularThinRim,
		ClippedRectangle,
		CustomRimGeometry,
		CustomRimImage,
		FanClippedRectangle,
		FanRoundedRectangle,
		RoundedRectangle,
		SemicircularClippedRectangle,
		SemicircularRoundedRectangle,
		SemicircularThickRim,
		SemicircularThinRim
	}
}
