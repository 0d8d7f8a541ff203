namespace QuaneniaSoftware.Windows.Controls.Gauge {
	using System;
	using System.Windows;

	/// <summary>
	/// Contains methods to aid in computing certain values or drawing certain shapes.
	/// </summary>
	static class AlgorithmHelper {

		// Fields
		public const double DegreesToRadians = Math.PI / 180d;
		public const double RadiansToDegrees = 180d / Math.PI;

		/// <summary>Returns the angle between two points.</summary>
		/// <param name="startPoint">The center point.</param>
		/// <param name="endPoint">The external point.</param>
		/// <returns>A <see cref="double"/> that is the angle between the two points.</returns>
		/// <remarks>
		/// The value will range from 0.0 to 360.0.
		/// </remarks>
		public static double GetAngle(Point startPoint, Point endPoint) {
			var dX = endPoint.X - startPoint.X;
			var dY = endPoint.Y - startPoint.Y;

			if ((dX > 0d) && (dY >= 0d))
				return Math.Atan(Math.Abs(dY / dX)) * RadiansToDegrees;

			else if ((dX == 0d) && (dY > 0d))
				return 90d;

			else if ((dX < 0d) && (dY > 0d))
				return 180d - (Math.Atan(Math.Abs(dY / dX)) * RadiansToDegrees);

			else if ((dX < 0d) && (dY == 0d))
				return 180d;

			else if ((dX < 0d) && (dY < 0d))
				return 180d + (Math.Atan(Math.Abs(dY / dX)) * RadiansToDegrees);

			else if ((dX == 0d) && (dY < 0d))
				return 270d;

			else if ((dX > 0d) && (dY < 0d))
				return 360d - (Math.Atan(Math.Abs(dY / dX)) * RadiansToDegrees);

			else
				return 0d;
		}

		/// <summary>Returns the angle, in degrees, between the two angles.</summary>
		/// <param name="startAngle">The starting angle to subtract (in degrees).</param>
		/// <param name="endAngle">The ending angle to subtract from (in degrees).</param>
		/// <returns>A <see cref="double"/> that is the resultant angle.</returns>
		public static double GetAngle(double startAngle, double endAngle) {
			startAngle = AlgorithmHelper.NormalizeAngle(startAngle);
			endAngle = AlgorithmHelper.NormalizeAngle(endAngle);

			if (startAngle > endAngle)
				return 360d - (startAngle - endAngle);
			else if (startAngle < endAngle)
				return endAngle - startAngle;
			else
				return 0d;
		}

		/// <summary>Gets the coordinates of a point on a circle given a radius and angle.</summary>
		/// <param name="centerPoint">The center <see cref="Point"/> of the circle.</param>
		/// <param name="radius">The <see cref="double"/> radius of the circle.</param>
		/// <param name="angle">The angle, in degrees, of the external point indicating which point on the circle's circumference to
		/// calculate.</param>
		/// <returns>The external <see cref="Point"/> on the circle.</returns>
		public static Point GetPointOnCircle(Point centerPoint, double radius, double angle) {
			var result = new Point();

			angle = AlgorithmHelper.NormalizeAngle(angle);

			if (angle <= 90d) {
				// first quadrant
				result.X = (radius * Math.Cos(angle * DegreesToRadians)) + centerPoint.X;
				result.Y = (radius * Math.Sin(angle * DegreesToRadians)) + centerPoint.Y;
			}
			else if (angle <= 180d) {
				// second quadrant
				result.X = centerPoint.X - (radius * Math.Cos((180d - angle) * DegreesToRadians));
				result.Y = (radius * Math.Sin((180d - angle) * DegreesToRadians)) + centerPoint.Y;
			}
			else if (angle <= 270d) {
				// third quadrant
				result.X = centerPoint.X - (radius * Math.Cos((angle - 180d) * DegreesToRadians));
				result.Y = centerPoint.Y - (radius * Math.Sin((angle - 180d) * DegreesToRadians));
			}
			else {
				// forth quadrant
				result.X = (radius * Math.Cos((360d - angle) * DegreesToRadians)) + centerPoint.X;
				result.Y = centerPoint.Y - (radius * Math.Sin((360d - angle) * DegreesToRadians));
			}
			return result;
		}

		/// <summary>Normalizes the specified angle into a 0 through 359 range.</summary>
		/// <param name="angle">The angle to normalize.</param>
		/// <returns>The normalized <see cref="double"/>.</returns>
		public static double NormalizeAngle(double angle) {
			while (angle < 0)
				angle += 360d;
			while (angle >= 360)
				angle -= 360d;

			return angle;
		}

	}
}
