namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	using System.Windows.Media;

	/// <summary>
	/// Provides extension methods for the <see cref="Pentagon"/> structure.
	/// </summary>
	internal static class PentagonExtensions {

		/// <summary>
		/// Converts the <see cref="Pentagon"/> to a vector <see cref="PathGeometry"/>.
		/// </summary>
		/// <param name="pentagon">The <see cref="Pentagon"/>.</param>
		/// <returns>The <see cref="PathGeometry"/>.</returns>
		/// <remarks>
		/// This extension can be used on any <see cref="Pentagon"/> and returns a <see cref="PathGeometry"/>.
		/// </remarks>
		public static PathGeometry ToPathGeometry(this Pentagon pentagon) {
			PathFigure figure = new PathFigure {
				StartPoint = pentagon.Point1,
				IsClosed = true,
				IsFilled = true
			};
			figure.Segments.Add(new LineSegment {
				Point = pentagon.Point2
			});
			figure.Segments.Add(new LineSegment {
				Point = pentagon.Point3
			});
			figure.Segments.Add(new LineSegment {
				Point = pentagon.Point4
			});
			figure.Segments.Add(new LineSegment {
				Point = pentagon.Point5
			});
			return new PathGeometry {
				Figures = {
					figure
				}
			};
		}
	}
}
