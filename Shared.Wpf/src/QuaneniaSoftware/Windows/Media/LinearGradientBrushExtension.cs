using System;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Media {

	/// <summary>
	/// Provides methods that create <see cref="LinearGradientBrush"/> objects.
	/// </summary>
	public static class LinearGradientBrushExtension {

		/// <summary>
		/// Creates a two-colour linear gradient brush that runs across its whole area in the specified direction.
		/// </summary>
		/// <param name="startColor">The colour at the start of the gradient.</param>
		/// <param name="endColor">The colour at the end of the gradient.</param>
		/// <param name="gradientType">The direction of the gradient.</param>
		/// <returns>The brush.</returns>
		public static LinearGradientBrush CreateBrush(Color startColor, Color endColor, LinearGradientType gradientType) {
			return CreateBrush(startColor, endColor, gradientType, (int)GradientSpreadMethod.Pad);
		}

		/// <summary>
		/// Creates a two-colour linear gradient brush that runs across its whole area in the specified direction.
		/// </summary>
		/// <param name="startColor">The colour at the start of the gradient.</param>
		/// <param name="endColor">The colour at the end of the gradient.</param>
		/// <param name="gradientType">The direction of the gradient.</param>
		/// <param name="spreadMethod">The <see cref="GradientSpreadMethod"/> value, as a number: 0 pad, 1 reflect, 2 repeat.</param>
		/// <returns>The brush.</returns>
		public static LinearGradientBrush CreateBrush(Color startColor, Color endColor, LinearGradientType gradientType, int spreadMethod) {
			Point startPoint, endPoint;
			switch (gradientType) {
				case LinearGradientType.Horizontal:
				case LinearGradientType.LeftToRight:
					startPoint = new Point(0, 0.5);
					endPoint = new Point(1, 0.5);
					break;
				case LinearGradientType.RightToLeft:
					startPoint = new Point(1, 0.5);
					endPoint = new Point(0, 0.5);
					break;
				case LinearGradientType.Vertical:
				case LinearGradientType.TopToBottom:
					startPoint = new Point(0.5, 0);
					endPoint = new Point(0.5, 1);
					break;
				case LinearGradientType.BottomToTop:
					startPoint = new Point(0.5, 1);
					endPoint = new Point(0.5, 0);
					break;
				case LinearGradientType.ForwardDiagonal:
				case LinearGradientType.TopLeftToBottomRight:
					startPoint = new Point(0, 0);
					endPoint = new Point(1, 1);
					break;
				case LinearGradientType.BackwardDiagonal:
				case LinearGradientType.TopRightToBottomLeft:
					startPoint = new Point(1, 0);
					endPoint = new Point(0, 1);
					break;
				case LinearGradientType.BottomLeftToTopRight:
					startPoint = new Point(0, 1);
					endPoint = new Point(1, 0);
					break;
				case LinearGradientType.BottomRightToTopLeft:
					startPoint = new Point(1, 1);
					endPoint = new Point(0, 0);
					break;
				default:
					throw new ArgumentOutOfRangeException("gradientType");
			}
			if ((spreadMethod < (int)GradientSpreadMethod.Pad) || (spreadMethod > (int)GradientSpreadMethod.Repeat))
				throw new ArgumentOutOfRangeException("spreadMethod");

			LinearGradientBrush brush = new LinearGradientBrush(startColor, endColor, startPoint, endPoint);
			brush.SpreadMethod = (GradientSpreadMethod)spreadMethod;
			return brush;
		}

	}

}
