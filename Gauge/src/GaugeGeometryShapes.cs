namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

	/// <summary>
	/// Represents an annular sector given as (center, start outer, start inner, end outer, end inner, start angle, sweep).
	/// </summary>
	internal class ArcSectorGeometryArgs : CircularGeometry
	{
		public ArcSectorGeometryArgs(Point center, double startOuterRadius, double startInnerRadius, double endOuterRadius, double endInnerRadius, double startAngle, double sweepAngle)
			: base(center, startInnerRadius, startOuterRadius, endInnerRadius, endOuterRadius, startAngle, sweepAngle) { }
	}

	/// <summary>
	/// Represents an annular sector given as (center, start outer, start inner, end outer, end inner, start angle, sweep).
	/// </summary>
	internal class CircleCreationArgs : ArcSectorGeometryArgs
	{
		public CircleCreationArgs(Point center, double startOuterRadius, double startInnerRadius, double endOuterRadius, double endInnerRadius, double startAngle, double sweepAngle)
			: base(center, startOuterRadius, startInnerRadius, endOuterRadius, endInnerRadius, startAngle, sweepAngle) { }
	}

	/// <summary>
	/// Represents a band of the given extent inside a radius, over an angle (a full ring for a sweep of 360).
	/// </summary>
	internal class WedgeGeometry : CircularGeometry
	{
		public WedgeGeometry(Point center, double radius, double extent, double startAngle, double sweepAngle)
			: base(center, radius - extent, radius, radius - extent, radius, startAngle, sweepAngle) { }
	}

	/// <summary>
	/// Represents a band of the given extent inside a radius, over an angle.
	/// </summary>
	internal class RingCreationArgs : WedgeGeometry
	{
		public RingCreationArgs(Point center, double radius, double extent, double startAngle, double sweepAngle)
			: base(center, radius, extent, startAngle, sweepAngle) { }
	}

	/// <summary>
	/// Represents an arrow inscribed in a circle.
	/// </summary>
	internal class ArrowHeadGeometryParameters : ArrowGeometry
	{
		public ArrowHeadGeometryParameters(Point center, double radius, ArrowDirection direction) : base(center, radius, direction) { }
	}

	/// <summary>
	/// Represents a circle.
	/// </summary>
	internal class Circle : RoundShape
	{
		public Circle(Point center, double radius) : base(center, radius) { }

		public override Geometry CreateGeometry()
		{
			return new EllipseGeometry(Center, Radius, Radius);
		}
	}

	/// <summary>
	/// Represents a shape drawn around a center with a radius.
	/// </summary>
	internal abstract class RoundShape : GaugeGeometry
	{
		protected RoundShape(Point center, double radius)
		{
			this.Center = center;
			this.Radius = radius;
		}

		protected Point Center { get; }

		protected double Radius { get; }

		/// <summary>Returns a path geometry of the closed figure.</summary>
		protected static Geometry ToGeometry(PathFigure figure)
		{
			figure.IsClosed = true;
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}
	}

	/// <summary>
	/// Represents a gear: a circle filling the bounds with the given number of notches of the given depth.
	/// </summary>
	internal class GearShape : GaugeGeometry
	{
		private Rect bounds;
		private double notchDepth;
		private int notchCount;

		public GearShape(Rect bounds, double notchDepth, int notchCount)
		{
			this.bounds = bounds;
			this.notchDepth = notchDepth;
			this.notchCount = notchCount;
		}

		public override Geometry CreateGeometry()
		{
			Point center = new Point(bounds.Left + bounds.Width / 2.0, bounds.Top + bounds.Height / 2.0);
			double outerRadius = Math.Min(bounds.Width, bounds.Height) / 2.0;
			double innerRadius = Math.Max(0.0, outerRadius - notchDepth);
			double step = 360.0 / Math.Max(1, notchCount);

			// Each step is half a tooth on the outer circle and half a notch on the inner one
			PathFigure figure = new PathFigure();
			figure.StartPoint = AlgorithmHelper.GetPointOnCircle(center, outerRadius, 0.0);
			for (int index = 0; index < notchCount; index++)
			{
				double angle = index * step;
				figure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(center, outerRadius, angle + step / 2.0), new Size(outerRadius, outerRadius), 0.0, false, SweepDirection.Clockwise, true));
				figure.Segments.Add(new LineSegment(AlgorithmHelper.GetPointOnCircle(center, innerRadius, angle + step / 2.0), true));
				figure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(center, innerRadius, angle + step), new Size(innerRadius, innerRadius), 0.0, false, SweepDirection.Clockwise, true));
				figure.Segments.Add(new LineSegment(AlgorithmHelper.GetPointOnCircle(center, outerRadius, angle + step), true));
			}
			figure.IsClosed = true;
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}
	}

	/// <summary>
	/// Represents a gear given as (bounds, notch depth, notch count).
	/// </summary>
	internal class GearArcCreationArgs : GearShape
	{
		public GearArcCreationArgs(Rect bounds, double notchDepth, int notchCount) : base(bounds, notchDepth, notchCount) { }
	}

	/// <summary>
	/// Represents a knob: a gear given as (bounds, notch depth, notch count).
	/// </summary>
	internal class KnobGeometryParameters : GearShape
	{
		public KnobGeometryParameters(Rect bounds, double notchDepth, int notchCount) : base(bounds, notchDepth, notchCount) { }
	}

	/// <summary>
	/// Represents a fan: the top quarter of a circle (225 to 315 degrees) closed around the center by an arc of a third of the radius.
	/// </summary>
	internal class FanShape : RoundShape
	{
		public FanShape(Point center, double radius) : base(center, radius) { }

		public override Geometry CreateGeometry()
		{
			double hubRadius = Radius / 3.0;
			PathFigure figure = new PathFigure();
			figure.StartPoint = AlgorithmHelper.GetPointOnCircle(Center, Radius, 225.0);
			figure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(Center, Radius, 315.0), new Size(Radius, Radius), 0.0, false, SweepDirection.Clockwise, true));
			figure.Segments.Add(new LineSegment(AlgorithmHelper.GetPointOnCircle(Center, hubRadius, 315.0), true));
			figure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(Center, hubRadius, 225.0), new Size(hubRadius, hubRadius), 0.0, true, SweepDirection.Clockwise, true));
			return ToGeometry(figure);
		}
	}

	/// <summary>
	/// Represents a fan given as (center, radius).
	/// </summary>
	internal class FanCreationArgs : FanShape
	{
		public FanCreationArgs(Point center, double radius) : base(center, radius) { }
	}

	/// <summary>
	/// Represents a fan given as (center, radius).
	/// </summary>
	internal class FanGeometryParameters : FanShape
	{
		public FanGeometryParameters(Point center, double radius) : base(center, radius) { }
	}

	/// <summary>
	/// Represents the upper half of a circle.
	/// </summary>
	internal class SemicircleShape : RoundShape
	{
		public SemicircleShape(Point center, double radius) : base(center, radius) { }

		public override Geometry CreateGeometry()
		{
			PathFigure figure = new PathFigure();
			figure.StartPoint = new Point(Center.X - Radius, Center.Y);
			figure.Segments.Add(new ArcSegment(new Point(Center.X + Radius, Center.Y), new Size(Radius, Radius), 0.0, false, SweepDirection.Clockwise, true));
			return ToGeometry(figure);
		}
	}

	/// <summary>
	/// Represents the upper half of a circle given as (center, radius).
	/// </summary>
	internal class HalfCircleCreationArgs : SemicircleShape
	{
		public HalfCircleCreationArgs(Point center, double radius) : base(center, radius) { }
	}

	/// <summary>
	/// Represents the upper half of a circle given as (center, radius).
	/// </summary>
	internal class SemicircularGeometryParameters : SemicircleShape
	{
		public SemicircularGeometryParameters(Point center, double radius) : base(center, radius) { }
	}

	/// <summary>
	/// Represents a rectangle whose corners are cut off (clipped) or rounded by the given radii.
	/// </summary>
	internal class ClippedRectangleGeometry : GaugeGeometry
	{
		private Rect bounds;
		private double radiusX;
		private double radiusY;
		private bool isClipped;

		public ClippedRectangleGeometry(Rect bounds, double radiusX, double radiusY, bool isClipped)
		{
			this.bounds = bounds;
			this.radiusX = radiusX;
			this.radiusY = radiusY;
			this.isClipped = isClipped;
		}

		public override Geometry CreateGeometry()
		{
			if (!isClipped)
				return new RectangleGeometry(bounds, radiusX, radiusY);

			PathFigure figure = new PathFigure();
			figure.StartPoint = new Point(bounds.Left + radiusX, bounds.Top);
			figure.Segments.Add(new LineSegment(new Point(bounds.Right - radiusX, bounds.Top), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Top + radiusY), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Bottom - radiusY), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Right - radiusX, bounds.Bottom), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Left + radiusX, bounds.Bottom), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Bottom - radiusY), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Top + radiusY), true));
			figure.IsClosed = true;
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}
	}

	/// <summary>
	/// Represents a clipped or rounded rectangle given as (bounds, radius x, radius y, clipped).
	/// </summary>
	internal class ClippedRectangleShape : ClippedRectangleGeometry
	{
		public ClippedRectangleShape(Rect bounds, double radiusX, double radiusY, bool isClipped) : base(bounds, radiusX, radiusY, isClipped) { }
	}

	/// <summary>
	/// Represents a clipped or rounded rectangle given as (bounds, radius x, radius y, clipped).
	/// </summary>
	internal class Rounded8Rect : ClippedRectangleGeometry
	{
		public Rounded8Rect(Rect bounds, double radiusX, double radiusY, bool isClipped) : base(bounds, radiusX, radiusY, isClipped) { }
	}

	/// <summary>
	/// Represents a clipped or rounded square around a center, given as (center, half side, radius x, radius y, clipped).
	/// </summary>
	internal class RectangleGeometryParameters : ClippedRectangleGeometry
	{
		public RectangleGeometryParameters(Point center, double radius, double radiusX, double radiusY, bool isClipped)
			: base(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0), radiusX, radiusY, isClipped) { }
	}

	/// <summary>
	/// Represents a diamond touching the middle of each side of the bounds.
	/// </summary>
	internal class DiamondGeometry : GaugeGeometry
	{
		private Rect bounds;

		public DiamondGeometry(Rect bounds)
		{
			this.bounds = bounds;
		}

		public override Geometry CreateGeometry()
		{
			double middleX = bounds.Left + bounds.Width / 2.0;
			double middleY = bounds.Top + bounds.Height / 2.0;
			return DirectedShape.CreatePolygon(new Point(bounds.Left, middleY), new Point(middleX, bounds.Top), new Point(bounds.Right, middleY), new Point(middleX, bounds.Bottom));
		}
	}

	/// <summary>
	/// Represents a diamond given as its bounds.
	/// </summary>
	internal class DiamondShape : DiamondGeometry
	{
		public DiamondShape(Rect bounds) : base(bounds) { }
	}

	/// <summary>
	/// Represents a diamond given as its bounds.
	/// </summary>
	internal class DiamondCreationArgs : DiamondGeometry
	{
		public DiamondCreationArgs(Rect bounds) : base(bounds) { }
	}

	/// <summary>
	/// Represents a diamond given as its bounds.
	/// </summary>
	internal class DiamondGeometryParameters : DiamondGeometry
	{
		public DiamondGeometryParameters(Rect bounds) : base(bounds) { }
	}

	/// <summary>
	/// Represents a shape that points in a direction within its bounds. The shape is worked out pointing right and turned.
	/// </summary>
	internal abstract class DirectedShape : GaugeGeometry
	{
		private Rect bounds;
		private ArrowDirection direction;

		protected DirectedShape(Rect bounds, ArrowDirection direction)
		{
			this.bounds = bounds;
			this.direction = direction;
		}

		/// <summary>Returns the direction for a marker orientation: Center points outwards (right), Right points inwards (left).</summary>
		protected static ArrowDirection ToDirection(CircularPointerOrientation orientation)
		{
			return (orientation == CircularPointerOrientation.Right) ? ArrowDirection.Left : ArrowDirection.Right;
		}

		/// <summary>Returns the square of the given half side around a center.</summary>
		protected static Rect ToBounds(Point center, double radius)
		{
			return new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0);
		}

		/// <summary>Returns a closed polygon through the points.</summary>
		internal static Geometry CreatePolygon(params Point[] points)
		{
			PathFigure figure = new PathFigure();
			figure.StartPoint = points[0];
			for (int index = 1; index < points.Length; index++)
				figure.Segments.Add(new LineSegment(points[index], true));
			figure.IsClosed = true;
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}

		/// <summary>Creates the shape pointing right within the bounds.</summary>
		protected abstract PathFigure CreateFigure(Rect bounds);

		public override Geometry CreateGeometry()
		{
			Point center = new Point(bounds.Left + bounds.Width / 2.0, bounds.Top + bounds.Height / 2.0);
			bool isVertical = (direction == ArrowDirection.Up) || (direction == ArrowDirection.Down);
			Rect rightBounds = isVertical ? new Rect(center.X - bounds.Height / 2.0, center.Y - bounds.Width / 2.0, bounds.Height, bounds.Width) : bounds;

			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(CreateFigure(rightBounds));
			double angle = (direction == ArrowDirection.Down) ? 90.0 : (direction == ArrowDirection.Left) ? 180.0 : (direction == ArrowDirection.Up) ? 270.0 : 0.0;
			if (angle != 0.0)
				geometry.Transform = new RotateTransform(angle, center.X, center.Y);
			return geometry;
		}
	}

	/// <summary>
	/// Represents an isosceles triangle whose base is on the side opposite its direction; a blunt tip is cut flat.
	/// </summary>
	internal class TriangleGeometry : DirectedShape
	{
		private TipType tip;

		public TriangleGeometry(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, direction)
		{
			this.tip = tip;
		}

		public TriangleGeometry(Rect bounds, TipType tip, CircularPointerOrientation orientation) : this(bounds, tip, ToDirection(orientation)) { }

		protected override PathFigure CreateFigure(Rect bounds)
		{
			double middleY = bounds.Top + bounds.Height / 2.0;
			double tipHalf = (tip == TipType.Blunt) ? bounds.Height * 0.1 : 0.0;
			PathFigure figure = new PathFigure();
			figure.StartPoint = new Point(bounds.Left, bounds.Top);
			figure.Segments.Add(new LineSegment(new Point(bounds.Right, middleY - tipHalf), true));
			if (tipHalf != 0.0)
				figure.Segments.Add(new LineSegment(new Point(bounds.Right, middleY + tipHalf), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Bottom), true));
			figure.IsClosed = true;
			return figure;
		}
	}

	/// <summary>
	/// Represents a triangle given as (bounds, tip, direction).
	/// </summary>
	internal class TriangleShape : TriangleGeometry
	{
		public TriangleShape(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, tip, direction) { }
	}

	/// <summary>
	/// Represents a triangle given as (bounds, tip, direction).
	/// </summary>
	internal class IsocelesTriangleCreationArgs : TriangleGeometry
	{
		public IsocelesTriangleCreationArgs(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, tip, direction) { }
	}

	/// <summary>
	/// Represents a triangle given as (center, half side, tip, direction) or as (bounds, tip, flip).
	/// </summary>
	internal class TriangleGeometryParameters : TriangleGeometry
	{
		public TriangleGeometryParameters(Point center, double radius, TipType tip, ArrowDirection direction) : base(ToBounds(center, radius), tip, direction) { }

		public TriangleGeometryParameters(Rect bounds, TipType tip, FlipType flip) : base(bounds, tip, ArrowDirection.Right) { }
	}

	/// <summary>
	/// Represents a sword: a bar whose end in its direction narrows to a tip over a length equal to its width; a blunt tip is cut flat.
	/// </summary>
	internal class SwordGeometry : DirectedShape
	{
		private TipType tip;

		public SwordGeometry(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, direction)
		{
			this.tip = tip;
		}

		public SwordGeometry(Rect bounds, TipType tip, CircularPointerOrientation orientation) : this(bounds, tip, ToDirection(orientation)) { }

		protected override PathFigure CreateFigure(Rect bounds)
		{
			double middleY = bounds.Top + bounds.Height / 2.0;
			double tipLength = Math.Min(bounds.Height, bounds.Width / 2.0);
			double tipHalf = (tip == TipType.Blunt) ? bounds.Height * 0.1 : 0.0;
			PathFigure figure = new PathFigure();
			figure.StartPoint = new Point(bounds.Left, bounds.Top);
			figure.Segments.Add(new LineSegment(new Point(bounds.Right - tipLength, bounds.Top), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Right, middleY - tipHalf), true));
			if (tipHalf != 0.0)
				figure.Segments.Add(new LineSegment(new Point(bounds.Right, middleY + tipHalf), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Right - tipLength, bounds.Bottom), true));
			figure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Bottom), true));
			figure.IsClosed = true;
			return figure;
		}
	}

	/// <summary>
	/// Represents a sword given as (bounds, tip, direction).
	/// </summary>
	internal class SwordShape : SwordGeometry
	{
		public SwordShape(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, tip, direction) { }
	}

	/// <summary>
	/// Represents a sword given as (bounds, tip, direction).
	/// </summary>
	internal class ArrowCreationArgs : SwordGeometry
	{
		public ArrowCreationArgs(Rect bounds, TipType tip, ArrowDirection direction) : base(bounds, tip, direction) { }
	}

	/// <summary>
	/// Represents a sword given as (bounds, tip, flip).
	/// </summary>
	internal class SwordGeometryParameters : SwordGeometry
	{
		public SwordGeometryParameters(Rect bounds, TipType tip, FlipType flip) : base(bounds, tip, ArrowDirection.Right) { }
	}

	/// <summary>
	/// Represents a sword given as (center, half side, tip, direction).
	/// </summary>
	internal class SwordHeadGeometryParameters : SwordGeometry
	{
		public SwordHeadGeometryParameters(Point center, double radius, TipType tip, ArrowDirection direction) : base(ToBounds(center, radius), tip, direction) { }
	}

	/// <summary>
	/// Represents a teardrop: a round end opposite its direction that narrows to a point.
	/// </summary>
	internal class TeardropGeometry : DirectedShape
	{
		public TeardropGeometry(Rect bounds, ArrowDirection direction) : base(bounds, direction) { }

		protected override PathFigure CreateFigure(Rect bounds)
		{
			double radius = Math.Min(bounds.Height, bounds.Width) / 2.0;
			double middleY = bounds.Top + bounds.Height / 2.0;
			PathFigure figure = new PathFigure();
			figure.StartPoint = new Point(bounds.Right, middleY);
			figure.Segments.Add(new LineSegment(new Point(bounds.Left + radius, middleY + radius), true));
			figure.Segments.Add(new ArcSegment(new Point(bounds.Left + radius, middleY - radius), new Size(radius, radius), 0.0, false, SweepDirection.Clockwise, true));
			figure.IsClosed = true;
			return figure;
		}
	}

	/// <summary>
	/// Represents a teardrop given as (bounds, flip) or as (center, half side, direction).
	/// </summary>
	internal class TeardropGeometryParameters : TeardropGeometry
	{
		public TeardropGeometryParameters(Rect bounds, FlipType flip) : base(bounds, ArrowDirection.Right) { }

		public TeardropGeometryParameters(Point center, double radius, ArrowDirection direction) : base(ToBounds(center, radius), direction) { }
	}
}
