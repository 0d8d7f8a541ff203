/*
 * Draws a dark gradient-filled copy of a geometry, shifted by an offset, onto a drawing context.
 * The two shorter overloads pass an angle of 0 and no transform to the full overload.
 */
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Media;


namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	internal static class ShadowHelper
	{
		// Methods
		public static void DrawShadow(System.Windows.Media.DrawingContext dc, System.Windows.Media.Geometry geometry, double offsetX, double offsetY)
		{
			DrawShadow(dc, geometry, offsetX, offsetY, 0);
		}

		public static void DrawShadow(System.Windows.Media.DrawingContext dc, System.Windows.Media.Geometry geometry, double offsetX, double offsetY, double angle)
		{
			DrawShadow(dc, geometry, offsetX, offsetY, angle, null);
		}

		public static void DrawShadow(System.Windows.Media.DrawingContext dc, System.Windows.Media.Geometry geometry, double offsetX, double offsetY, double angle, Transform transform)
		{
			// With a nonzero angle, each offset is scaled by a component of the point returned for
			// radius 1 at angle + 45; the X offset uses the point's Y and the Y offset uses its X.
			if (angle != 0)
			{
				var point = AlgorithmHelper.GetPointOnCircle(new System.Windows.Point(), 1, angle + 45);
				offsetX *= point.Y;
				offsetY *= point.X;
			}

			dc.PushTransform(new TranslateTransform(offsetX, offsetY));
			if (transform != null)
			{
				dc.PushTransform(transform);
			}

			try
			{
				Brush brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(System.Windows.Media.Colors.Black, 2f, 150), ColorHelper.Desaturate(System.Windows.Media.Colors.Black, 3f, 150), LinearGradientType.BottomToTop);
				if (brush.CanFreeze)
				{
					brush.Freeze();
				}

				dc.DrawGeometry(brush, null, geometry);
			}
			finally
			{
				// Pops happen in reverse push order, inside finally, so the context's transform
				// stack stays balanced even if drawing throws.
				if (transform != null)
				{
					dc.Pop();
				}

				dc.Pop();
			}
		}
	}
}
