namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	using System;
	using System.Windows;

	/// <summary>
	/// Provides extension methods for the <see cref="Point"/> structure.
	/// </summary>
	internal static class PointExtensions {

		/// <summary>
		/// Returns the angle between two points.
		/// </summary>
		/// <param name="point1">The first <see cref="Point"/>.</param>
		/// <param name="point2">The second <see cref="Point"/>.</param>
		/// <returns>The angle between the two points, in radians.</returns>
		/// <remarks>
		/// This extension can be used on any <see cref="Point"/> and returns the specified angle.
		/// </remarks>
		public static double Angle(this Point point1, Point point2) {
			if (point1 == point2) return 0d;
			return Math.Atan2(point1.Y - point2.Y, point1.X - point2.X);
		}

		/// <summary>
		/// Returns the distance between two points.
		/// </summary>
		/// <param name="point1">The first <see cref="Point"/>.</param>
		/// <param name="point2">The second <see cref="Point"/>.</param>
		/// <returns>The distance between the two points.</returns>
		/// <remarks>
		/// This extension can be used on any <see cref="Point"/> and returns the specified distance.
		/// </remarks>
		public static double Distance(this Point point1, Point point2) {
			if (point1 == point2) return 0d;
			double deltaX = Math.Abs(point1.X - point2.X);
			double deltaY = Math.Abs(point1.Y - point2.Y);
			return Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
		}

		/// <summary>
		/// Returns a <see cref="Point"/> that is the result of adding a specified distance
		/// and angle to the <see cref="Point"/>.
		/// </summary>
		/// <param name="point">The <see cref="Point"/>.</param>
		/// <param name="distance">The distance to add to the <see cref="Point"/>.</param>
		/// <param name="degrees">The angle, measured in degrees, to add to the <see cref="Point"/>.</param>
		/// <returns>
		/// The result of adding the specified distance and angle to the <see cref="Point"/>.
		/// </returns>
		/// <remarks>
		/// This extension can be used on any <see cref="Point"/> and returns the specified point.
		/// </remarks>
		public static Point Translate(this Point point, double distance, double degrees) {
			degrees = degrees.ConstrainAngle();
			Point results = new Point();
			if (degrees <= 90) {
				results.X = (distance * Math.Cos(degrees.DegreesToRadians())) + point.X;
				results.Y = (distance * Math.Sin(degrees.DegreesToRadians())) + point.Y;
			}
			else if (degrees <= 180) {
				results.X = point.X - (distance * Math.Cos((180 - degrees).DegreesToRadians()));
				results.Y = (distance * Math.Sin((180 - degrees).DegreesToRadians())) + point.Y;
			}
			else if (degrees <= 270) {
				results.X = point.X - (distance * Math.Cos((degrees - 180).DegreesToRadians()));
				results.Y = point.Y - (distance * Math.Sin((degrees - 180).DegreesToRadians()));
			}
			else {
				results.X = (distance * Math.Cos((360 - degrees).DegreesToRadians())) + point.X;
				results.Y = point.Y - (distance * Math.Sin((360 - degrees).DegreesToRadians()));
			}
			return results;
		}
	}
}
