/*
 * Enumerates the LED shapes, with Circle as the default value 0; no member has an explicit number,
 * so inserting or reordering members changes the integers of those after it.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Specifies the shape of a LED.
	/// </summary>
	public enum LedType {
		Circle,
		ArrowDown,
		ArrowLeft,
		ArrowRight,
		ArrowUp,
		ClippedRectangle,
		CustomGeometry,
		Diamond,
		Fan,
		Rectangle,
		RoundedRectangle,
		Semicircular,
		/// <summary>
		/// Swords and triangles come in blunt and sharp forms, each in four directions, while
		/// teardrops have only the four directions.
		/// </summary>
		SwordBluntDown,
		SwordBluntLeft,
		SwordBluntRight,
		SwordBluntUp,
		SwordSharpDown,
		SwordSharpLeft,
		SwordSharpRight,
		SwordSharpUp,
		TeardropDown,
		TeardropLeft,
		TeardropRight,
		TeardropUp,
		TriangleBluntDown,
		TriangleBluntLeft,
		TriangleBluntRight,
		TriangleBluntUp,
		TriangleSharpDown,
		TriangleSharpLeft,
		TriangleSharpRight,
		TriangleSharpUp
	}
}
