using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Extensions {

	/// <summary>
	/// Provides extension methods for the <see cref="Point"/> structure.
	/// </summary>
	public static class PointExtensions {

		/// <summary>
		/// Returns whether two points are equal but for rounding errors of floating-point arithmetic.
		/// </summary>
		/// <param name="point">The first point.</param>
		/// <param name="other">The second point.</param>
		/// <returns><c>true</c> if the points are effectively equal; otherwise, <c>false</c>.</returns>
		public static bool IsEffectivelyEqual(this Point point, Point other) {
			return point.X.IsEffectivelyEqual(other.X) && point.Y.IsEffectivelyEqual(other.Y);
		}

		/// <summary>
		/// Returns whether a point lies within a distance of another point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <param name="other">The other point.</param>
		/// <param name="tolerance">The distance.</param>
		/// <returns><c>true</c> if the distance between the points is at most <paramref name="tolerance"/>; otherwise, <c>false</c>.</returns>
		public static bool IsWithin(this Point point, Point other, double tolerance) {
			return (point - other).Length <= tolerance;
		}

		/// <summary>
		/// Returns the point halfway between two points.
		/// </summary>
		/// <param name="point">The first point.</param>
		/// <param name="other">The second point.</param>
		/// <returns>The midpoint.</returns>
		public static Point Midpoint(this Point point, Point other) {
			return new Point((point.X + other.X) / 2d, (point.Y + other.Y) / 2d);
		}

	}

}
