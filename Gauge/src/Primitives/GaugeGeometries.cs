/*
 * Builds WPF geometries for gauge parts: an abstract base whose implicit conversion to Geometry
 * calls the subclass's CreateGeometry, a ring segment whose inner and outer radii can vary from
 * its start angle to its end angle, and a four-direction block arrow drawn inside a square. The
 * geometry is built from the current property values only when CreateGeometry runs, so a property
 * change affects only later calls. Points on circles and angle normalization come from
 * AlgorithmHelper.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System.Windows;
	using System.Windows.Media;

	/// <summary>
	/// Represents a shape that can be turned into a <see cref="Geometry"/>.
	/// </summary>
	internal abstract class GaugeGeometry
	{
		/// <summary>
		/// Converting null yields null instead of throwing; otherwise every conversion calls
		/// CreateGeometry again.
		/// </summary>
		public static implicit operator Geometry(GaugeGeometry geometry)
		{
			if (geometry == null) return null;
			return geometry.CreateGeometry();
		}

		/// <summary>
		/// Implementations build the shape from their current property values at the time of the
		/// call.
		/// </summary>
		public abstract Geometry CreateGeometry();
	}

	/// <summary>
	/// Represents geometry defined by a circle.
	/// </summary>
	internal class CircularGeometry : GaugeGeometry
	{
		/// <summary>
		/// Centre of the circle that every radius and angle in CreateGeometry is measured from.
		/// </summary>
		private Point radiusPoint;
		private double endOuterRadius;
		private double endInnerRadius;
		private double startOuterRadius;
		private double startInnerRadius;
		private double startAngle;
		/// <summary>
		/// Angular extent measured from StartAngle; it is normalized before use, and a normalized
		/// value of zero produces a full ring.
		/// </summary>
		private double sweepAngle;

		/// <summary>
		/// Only stores the values; no geometry exists until CreateGeometry or the implicit
		/// conversion runs.
		/// </summary>
		public CircularGeometry(Point radiusPoint, double startInnerRadius, double startOuterRadius, double endInnerRadius, double endOuterRadius, double startAngle, double sweepAngle)
		{
			this.RadiusPoint = radiusPoint;
			this.StartInnerRadius = startInnerRadius;
			this.StartOuterRadius = startOuterRadius;
			this.EndInnerRadius = endInnerRadius;
			this.EndOuterRadius = endOuterRadius;
			this.StartAngle = startAngle;
			this.SweepAngle = sweepAngle;
		}

		public Point RadiusPoint
		{
			get
			{
				return radiusPoint;
			}
			set
			{
				radiusPoint = value;
			}
		}

		public double EndOuterRadius
		{
			get
			{
				return endOuterRadius;
			}
			set
			{
				endOuterRadius = value;
			}
		}

		public double EndInnerRadius
		{
			get
			{
				return endInnerRadius;
			}
			set
			{
				endInnerRadius = value;
			}
		}

		/// <summary>
		/// Traces one closed figure: from the inner circle at the start angle along the inner edge
		/// to the end angle, out to the outer edge, back along the outer edge to the start angle,
		/// and in again.
		/// </summary>
		public override Geometry CreateGeometry()
		{
			double sweep = AlgorithmHelper.NormalizeAngle(this.SweepAngle);
			double innerRadius = this.StartInnerRadius;
			double outerRadius = this.StartOuterRadius;
			// A zero sweep returns two concentric circles at the start radii, which the
			// GeometryGroup default EvenOdd fill renders as a full ring; the end radii are ignored
			// in this case.
			if (0.0 == sweep)
			{
				GeometryGroup circleGroup = new GeometryGroup();
				circleGroup.Children.Add(new EllipseGeometry(this.RadiusPoint, innerRadius, innerRadius));
				circleGroup.Children.Add(new EllipseGeometry(this.RadiusPoint, outerRadius, outerRadius));
				return circleGroup;
			}

			double innerRadius2 = this.EndInnerRadius;
			double outerRadius2 = this.EndOuterRadius;
			double start = AlgorithmHelper.NormalizeAngle(this.StartAngle);
			double end = AlgorithmHelper.NormalizeAngle(start + sweep);
			PathFigure pathFigure = new PathFigure();
			pathFigure.StartPoint = AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, innerRadius, start);

			// A changing radius cannot be one ArcSegment, so the edge is approximated by short
			// arcs, one per whole unit of sweep, each at a radius grown by radiusStep. Example:
			// sweep 90 with inner radius 10 to 19 gives radiusStep 0.1 and intermediate arcs at
			// steps 1 to 88 with radii 10.1 to 18.8; the final arc then reaches radius 19 at the
			// end angle, covering the last two units.
			if (innerRadius2 != innerRadius)
			{
				int stepCount = (int)sweep;
				double radiusStep = (innerRadius2 - innerRadius) / sweep;
				double radius = innerRadius + radiusStep;
				// The loop body runs only when the truncated sweep is at least 3; otherwise only
				// the final arc below is added.
				for (int step = 1; step < stepCount - 1; step++)
				{
					pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, radius, start + step), new Size(radius, radius), 0.0, false, SweepDirection.Clockwise, true));
					radius += radiusStep;
				}
				pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, innerRadius2, end), new Size(innerRadius2, innerRadius2), 0.0, false, SweepDirection.Clockwise, true));
			}
			else
			{
				// With a constant radius one arc suffices, and it needs the large-arc flag once
				// the sweep reaches 180 or WPF would take the shorter way between the two end
				// points.
				pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, innerRadius, end), new Size(innerRadius, innerRadius), 0.0, (sweep >= 180.0), SweepDirection.Clockwise, true));
			}

			// Radial line from the end of the inner edge out to the outer edge at the end angle.
			pathFigure.Segments.Add(new LineSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, outerRadius2, end), true));

			// The outer edge is walked backwards, end to start counterclockwise, so the radius
			// steps from EndOuterRadius toward StartOuterRadius and the points use end minus step.
			if (outerRadius2 != outerRadius)
			{
				int stepCount = (int)sweep;
				double radiusStep = (outerRadius - outerRadius2) / sweep;
				double radius = outerRadius2 + radiusStep;
				for (int step = 1; step < stepCount - 1; step++)
				{
					pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, radius, end - step), new Size(radius, radius), 0.0, false, SweepDirection.Counterclockwise, true));
					radius += radiusStep;
				}
				pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, outerRadius, start), new Size(outerRadius, outerRadius), 0.0, false, SweepDirection.Counterclockwise, true));
			}
			else
			{
				pathFigure.Segments.Add(new ArcSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, outerRadius, start), new Size(outerRadius, outerRadius), 0.0, (sweep >= 180.0), SweepDirection.Counterclockwise, true));
			}

			// Returns to the very first inner point so the outline meets itself; IsClosed then
			// marks the figure as closed.
			pathFigure.Segments.Add(new LineSegment(AlgorithmHelper.GetPointOnCircle(this.RadiusPoint, innerRadius, start), true));
			pathFigure.IsClosed = true;
			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.Figures.Add(pathFigure);
			return pathGeometry;
		}

		public double StartOuterRadius
		{
			get
			{
				return startOuterRadius;
			}
			set
			{
				startOuterRadius = value;
			}
		}

		public double StartInnerRadius
		{
			get
			{
				return startInnerRadius;
			}
			set
			{
				startInnerRadius = value;
			}
		}

		public double StartAngle
		{
			get
			{
				return startAngle;
			}
			set
			{
				startAngle = value;
			}
		}

		public double SweepAngle
		{
			get
			{
				return sweepAngle;
			}
			set
			{
				sweepAngle = value;
			}
		}
	}

	/// <summary>
	/// Represents an arrow shape pointing in a given direction.
	/// </summary>
	internal class ArrowGeometry : GaugeGeometry
	{
		private ArrowDirection direction;
		private Rect rect;

		/// <summary>
		/// The points at 225 and 45 are opposite ends of a diameter, so the Rect they span is the
		/// square inscribed in the circle with side radius × √2; radius 10 gives about 14.14.
		/// </summary>
		public ArrowGeometry(Point center, double radius, ArrowDirection direction)
		{
			Point topLeft = AlgorithmHelper.GetPointOnCircle(center, radius, 225.0);
			Point bottomRight = AlgorithmHelper.GetPointOnCircle(center, radius, 45.0);
			this.Bounds = new Rect(topLeft, bottomRight);
			this.Direction = direction;
		}

		public ArrowDirection Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
			}
		}
		/// <summary>
		/// Each direction draws a seven-corner block arrow: a triangular head 40% of the length
		/// along the pointing axis spanning the full cross width, and a shaft across the middle
		/// half of the cross width. Example, Up in a 100 by 100 box at the origin: tip (50,0), head
		/// base at y 40 from x 0 to 100, shaft from x 25 to 75 down to y 100.
		/// </summary>
		public override Geometry CreateGeometry()
		{
			Rect bounds = this.Bounds;
			PathFigure pathFigure = new PathFigure();
			ArrowDirection direction = this.Direction;
			// A value outside the four cases adds no segments, leaving a figure with no area.
			switch (direction)
			{
				case ArrowDirection.Up:
					{
						double headLength = bounds.Height * 0.4;
						pathFigure.StartPoint = new Point(bounds.Left + bounds.Width / 2.0, bounds.Top);
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Top + headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - bounds.Width / 4.0, bounds.Top + headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - bounds.Width / 4.0, bounds.Bottom), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width / 4.0, bounds.Bottom), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width / 4.0, bounds.Top + headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Top + headLength), true));
						pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
						break;
					}
				// Left and Right measure the head along the width and put the shaft on the middle
				// half of the height.
				case ArrowDirection.Left:
					{
						double headLength = bounds.Width * 0.4;
						pathFigure.StartPoint = new Point(bounds.Left, bounds.Top + bounds.Height / 2.0);
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + headLength, bounds.Top), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + headLength, bounds.Top + bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Top + bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Bottom - bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + headLength, bounds.Bottom - bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + headLength, bounds.Bottom), true));
						pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
						break;
					}
				case ArrowDirection.Right:
					{
						double headLength = bounds.Width * 0.4;
						pathFigure.StartPoint = new Point(bounds.Right, bounds.Top + bounds.Height / 2.0);
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - headLength, bounds.Top), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - headLength, bounds.Top + bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Top + bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Bottom - bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - headLength, bounds.Bottom - bounds.Height / 4.0), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - headLength, bounds.Bottom), true));
						pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
						break;
					}
				// Down mirrors Up about the horizontal centre line, with the tip at the bottom
				// edge.
				case ArrowDirection.Down:
					{
						double headLength = bounds.Height * 0.4;
						pathFigure.StartPoint = new Point(bounds.Left + bounds.Width / 2.0, bounds.Bottom);
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Bottom - headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width / 4.0, bounds.Bottom - headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width / 4.0, bounds.Top), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - bounds.Width / 4.0, bounds.Top), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right - bounds.Width / 4.0, bounds.Bottom - headLength), true));
						pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Bottom - headLength), true));
						pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
						break;
					}
			}
			// The explicit line back to StartPoint already closes the outline; IsClosed also marks
			// the figure as closed.
			pathFigure.IsClosed = true;
			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.Figures.Add(pathFigure);
			return pathGeometry;
		}
		public Rect Bounds
		{
			get
			{
				return rect;
			}
			set
			{
				rect = value;
			}
		}
	}

}
