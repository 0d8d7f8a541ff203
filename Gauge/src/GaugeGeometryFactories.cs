namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

	// The gauge shapes are one family over GaugeGeometry: each factory below turns a shape's
	// arguments into its Geometry through GaugeGeometry.CreateGeometry (null gives null).

	/// <summary>
	/// Creates geometries from gauge shapes.
	/// </summary>
	internal static class GeometryHelper
	{
		public static Geometry Create(GaugeGeometry shape) => shape;

		public static Geometry CreateGeometry(GaugeGeometry shape) => shape;

		public static Geometry ToGeometry(GaugeGeometry shape) => shape;

		public static Geometry BuildArcSector(ArcSectorGeometryArgs sector) => sector;
	}

	/// <summary>
	/// Creates geometries from gauge shapes.
	/// </summary>
	internal static class GeometryBuilder
	{
		public static Geometry Create(GaugeGeometry shape) => shape;
	}

	/// <summary>
	/// Creates the geometries of LED shapes.
	/// </summary>
	internal static class GeometryFactory
	{
		public static Geometry CreateArrowHeadGeometry(ArrowHeadGeometryParameters parameters) => parameters;

		public static Geometry CreateDiamondGeometry(DiamondGeometryParameters parameters) => parameters;

		public static Geometry CreateFanGeometry(FanGeometryParameters parameters) => parameters;

		public static Geometry CreateRectangleGeometry(RectangleGeometryParameters parameters) => parameters;

		public static Geometry CreateSemicircularGeometry(SemicircularGeometryParameters parameters) => parameters;

		public static Geometry CreateSwordHeadGeometry(SwordHeadGeometryParameters parameters) => parameters;

		public static Geometry CreateTeardropGeometry(TeardropGeometryParameters parameters) => parameters;

		public static Geometry CreateTriangleGeometry(TriangleGeometryParameters parameters) => parameters;
	}

	/// <summary>
	/// Creates geometries from gauge shapes.
	/// </summary>
	internal static class ShapeGeometryFactory
	{
		public static Geometry CreateGeometry(GaugeGeometry shape) => shape;
	}

	/// <summary>
	/// Creates the geometries of markers.
	/// </summary>
	internal static class MarkerHelper
	{
		public static Geometry CreateGeometry(GaugeGeometry shape) => shape;
	}

	/// <summary>
	/// Creates the geometries of pointers.
	/// </summary>
	internal static class PointUtility
	{
		public static Geometry CreateGeometry(GaugeGeometry shape) => shape;
	}

	/// <summary>
	/// Creates path geometries of clipped rectangles.
	/// </summary>
	internal static class PathGeometryExtension
	{
		public static Geometry FromRounded8Rect(Rounded8Rect rectangle) => rectangle;
	}
}
