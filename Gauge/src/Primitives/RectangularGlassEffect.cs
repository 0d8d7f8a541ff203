/*
 * Draws a glass-like overlay over a rectangular element in one of four outline shapes, chosen once
 * through the constructor argument. OnRender first paints a translucent black mask and a vertical
 * black-white-black gradient over the chosen shape, then two thin diagonal highlight strips across
 * the top-right corner. All sizes are taken from ActualWidth and ActualHeight at render time, so
 * the drawing follows layout changes. The overlay is excluded from hit testing, and the None type
 * draws nothing at all.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Media;

	/// <summary>
	/// Represents a glass effect applied to a rectangular element.
	/// </summary>
	internal class RectangularGlassEffect : GaugeElement
	{
		/// <summary>
		/// Overriding the IsHitTestVisible default to false lets mouse input pass through the
		/// overlay to the elements beneath it.
		/// </summary>
		static RectangularGlassEffect() => UIElement.IsHitTestVisibleProperty.OverrideMetadata(typeof(RectangularGlassEffect), new FrameworkPropertyMetadata(false));
		/// <summary>
		/// Assigned only in the constructor and read on every render.
		/// </summary>
		private RectangularGlassType glassType = RectangularGlassType.None;

		internal RectangularGlassEffect(RectangularGlassType glassType) => this.glassType = glassType;

		/// <summary>
		/// Renders the content.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> instance containing the drawing instructions for rendering the content.</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// Every shape draws two layers in the same order: a 75% opaque black mask from the
			// outer shape with the inner shape excluded, then the 30% opaque vertical gradient
			// (black at top, white at 0.284, black at bottom) over the whole shape, so the
			// gradient lies on top of the mask.
			switch (glassType)
			{
				// Returning here also skips the highlight strips and base.OnRender.
				case RectangularGlassType.None:
					return;
				case RectangularGlassType.Rectangle:
					Rect rectangleInnerRect = new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight));
					LinearGradientBrush rectangleGlassBrush = new LinearGradientBrush();
					rectangleGlassBrush.StartPoint = new Point(0.5, 0);
					rectangleGlassBrush.EndPoint = new Point(0.5, 1);
					rectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 1));
					rectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0.284));
					rectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
					rectangleGlassBrush.Opacity = 0.3;
					// Freezing makes the brush unmodifiable so WPF can skip change tracking for
					// it; CanFreeze guards the call because Freeze throws on an object that cannot
					// be frozen.
					if (rectangleGlassBrush.CanFreeze) rectangleGlassBrush.Freeze();
					Geometry rectangleGlassGeometry = Geometry.Combine(new RectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight))), new RectangleGeometry(rectangleInnerRect), GeometryCombineMode.Exclude, null);
					SolidColorBrush rectangleGlassMaskBrush = new SolidColorBrush(Colors.Black);
					rectangleGlassMaskBrush.Opacity = 0.75;
					if (rectangleGlassMaskBrush.CanFreeze) rectangleGlassMaskBrush.Freeze();
					drawingContext.DrawGeometry(rectangleGlassMaskBrush, null, rectangleGlassGeometry);

					Geometry rectangleGlassGeometry2 = new RectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)));
					drawingContext.DrawGeometry(rectangleGlassBrush, null, rectangleGlassGeometry2);
					break;
				case RectangularGlassType.RoundedRectangle:
					Rect roundedRectangleOuterRect = new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight));
					Rect roundedRectangleInnerRect = new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight));
					// The corner radius starts from a fifth of the shorter side, floored at 2, and
					// takes 40% of that. Example: 200 by 50 gives 10 and a radius of 4; 5 by 5
					// hits the floor of 2 and gives a radius of 0.8.
					double roundedRectangleGlassHeight = Math.Max(Math.Min(this.ActualWidth, this.ActualHeight) * 0.2, 2);
					double roundedRectangleRadius = roundedRectangleGlassHeight * 0.4;
					LinearGradientBrush roundedRectangleGlassBrush = new LinearGradientBrush();
					roundedRectangleGlassBrush.StartPoint = new Point(0.5, 0);
					roundedRectangleGlassBrush.EndPoint = new Point(0.5, 1);
					roundedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 1));
					roundedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0.284));
					roundedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
					roundedRectangleGlassBrush.Opacity = 0.3;
					if (roundedRectangleGlassBrush.CanFreeze) roundedRectangleGlassBrush.Freeze();
					Geometry roundedRectangleGlassGeometry = Geometry.Combine(new RectangleGeometry(roundedRectangleOuterRect, roundedRectangleRadius, roundedRectangleRadius), new RectangleGeometry(roundedRectangleInnerRect, roundedRectangleRadius, roundedRectangleRadius), GeometryCombineMode.Exclude, null);
					SolidColorBrush roundedRectangleGlassMaskBrush = new SolidColorBrush(Colors.Black);
					roundedRectangleGlassMaskBrush.Opacity = 0.75;
					if (roundedRectangleGlassMaskBrush.CanFreeze) roundedRectangleGlassMaskBrush.Freeze();
					drawingContext.DrawGeometry(roundedRectangleGlassMaskBrush, null, roundedRectangleGlassGeometry);

					Geometry roundedRectangleGlassGeometry2 = new RectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)), roundedRectangleRadius, roundedRectangleRadius);
					drawingContext.DrawGeometry(roundedRectangleGlassBrush, null, roundedRectangleGlassGeometry2);
					break;
				case RectangularGlassType.ClippedRectangle:
					Rect innerRect = new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight));
					// Same size rule as the rounded case: clippedMaskRadius is 40% of the larger
					// of one fifth of the shorter side and 2, and is passed to
					// ClippedRectangleGeometry for both dimensions.
					double clippedRectangleRadius = Math.Max(Math.Min(this.ActualWidth, this.ActualHeight) * 0.2, 2);
					LinearGradientBrush clippedRectangleGlassBrush = new LinearGradientBrush();
					clippedRectangleGlassBrush.StartPoint = new Point(0.5, 0);
					clippedRectangleGlassBrush.EndPoint = new Point(0.5, 1);
					clippedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 1));
					clippedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0.284));
					clippedRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
					clippedRectangleGlassBrush.Opacity = 0.3;
					if (clippedRectangleGlassBrush.CanFreeze) clippedRectangleGlassBrush.Freeze();
					double clippedMaskRadius = clippedRectangleRadius * 0.4;
					Geometry clippedRectangleGlassGeometry = Geometry.Combine(new ClippedRectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)), clippedMaskRadius, clippedMaskRadius, true), new ClippedRectangleGeometry(innerRect, clippedMaskRadius, clippedMaskRadius, true), GeometryCombineMode.Exclude, null);
					SolidColorBrush clippedRectangleGlassMaskBrush = new SolidColorBrush(Colors.Black);
					clippedRectangleGlassMaskBrush.Opacity = 0.75;
					if (clippedRectangleGlassMaskBrush.CanFreeze) clippedRectangleGlassMaskBrush.Freeze();
					drawingContext.DrawGeometry(clippedRectangleGlassMaskBrush, null, clippedRectangleGlassGeometry);
					Geometry clippedRectangleGlassGeometry2 = new ClippedRectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)), clippedMaskRadius, clippedMaskRadius, true);
					drawingContext.DrawGeometry(clippedRectangleGlassBrush, null, clippedRectangleGlassGeometry2);
					break;
				case RectangularGlassType.RoundedSideRectangle:
					Rect roundedSideRectangleInnerRect = new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight));
					// Half the shorter side turns the short ends into full semicircles; a 200 by
					// 50 element gets radius 25.
					double roundedSideRectangleRadius = Math.Min(roundedSideRectangleInnerRect.Height, roundedSideRectangleInnerRect.Width) / 2;
					LinearGradientBrush roundedSideRectangleGlassBrush = new LinearGradientBrush();
					roundedSideRectangleGlassBrush.StartPoint = new Point(0.5, 0);
					roundedSideRectangleGlassBrush.EndPoint = new Point(0.5, 1);
					roundedSideRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 1));
					roundedSideRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0.284));
					roundedSideRectangleGlassBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
					roundedSideRectangleGlassBrush.Opacity = 0.3;
					if (roundedSideRectangleGlassBrush.CanFreeze) roundedSideRectangleGlassBrush.Freeze();
					Geometry roundedSideRectangleGlassGeometry = Geometry.Combine(new RectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)), roundedSideRectangleRadius, roundedSideRectangleRadius), new RectangleGeometry(roundedSideRectangleInnerRect, roundedSideRectangleRadius, roundedSideRectangleRadius), GeometryCombineMode.Exclude, null);
					SolidColorBrush roundedSideRectangleGlassMaskBrush = new SolidColorBrush(Colors.Black);
					roundedSideRectangleGlassMaskBrush.Opacity = 0.75;
					if (roundedSideRectangleGlassMaskBrush.CanFreeze) roundedSideRectangleGlassMaskBrush.Freeze();
					drawingContext.DrawGeometry(roundedSideRectangleGlassMaskBrush, null, roundedSideRectangleGlassGeometry);

					Geometry roundedSideRectangleGlassGeometry2 = new RectangleGeometry(new Rect(new Point(0, 0), new Size(this.ActualWidth, this.ActualHeight)), roundedSideRectangleRadius, roundedSideRectangleRadius);
					drawingContext.DrawGeometry(roundedSideRectangleGlassBrush, null, roundedSideRectangleGlassGeometry2);
					break;
			}

			// The highlight strips are inset from the top-right corner by this fraction of the
			// shorter side.
			double glassPanelRelativeWidth;
			if (glassType == RectangularGlassType.RoundedSideRectangle)
			{
				glassPanelRelativeWidth = 0.4;
			}
			else
			{
				glassPanelRelativeWidth = 0.25;
			}

			double glassLineThickness;
			double glassLinePositionX;
			double glassLinePositionY;

			// Both branches reduce to the same placement: X is the width minus the fraction times
			// the shorter side, Y is the fraction times the shorter side, and the strip thickness
			// is 1.25% of the longer side. Example: 200 by 50 with 0.25 gives X 187.5, Y 12.5 and
			// thickness 2.5; a square element takes the else branch.
			if (this.ActualHeight > this.ActualWidth)
			{
				glassLinePositionX = this.ActualWidth - (this.ActualWidth * glassPanelRelativeWidth);
				glassLinePositionY = (this.ActualHeight) * glassPanelRelativeWidth * (this.ActualWidth) / (this.ActualHeight);
				glassLineThickness = this.ActualHeight * 0.0125;
			}
			else
			{
				glassLinePositionX = this.ActualWidth - (this.ActualWidth) * glassPanelRelativeWidth * (this.ActualHeight) / (this.ActualWidth);
				glassLinePositionY = (this.ActualHeight) * glassPanelRelativeWidth;
				glassLineThickness = this.ActualWidth * 0.0125;
			}

			// Both strips stay twice the thickness away from the top edge and from the right edge;
			// in the 200 by 50 example that is 5, so the strips start at y 5 and end at x 195.
			double glassLineDiffBound = 2 * glassLineThickness;
			double glassLinePositionBound = glassLineDiffBound;
			double glassLine2PositionX = this.ActualWidth - glassLineDiffBound;

			// First strip: a thin quadrilateral from the top edge at X down to the right edge at
			// Y, widened by the thickness; in the example its corners are (187.5,5), (195,12.5),
			// (195,15) and (185,5).
			PathFigure glassPathFigure1 = new PathFigure();
			glassPathFigure1.StartPoint = new Point(glassLinePositionX, glassLinePositionBound);
			glassPathFigure1.Segments.Add(new LineSegment(new Point(glassLine2PositionX, glassLinePositionY), true));
			glassPathFigure1.Segments.Add(new LineSegment(new Point(glassLine2PositionX, glassLinePositionY + glassLineThickness), true));
			glassPathFigure1.Segments.Add(new LineSegment(new Point(glassLinePositionX - glassLineThickness, glassLinePositionBound), true));
			glassPathFigure1.Segments.Add(new LineSegment(glassPathFigure1.StartPoint, true));
			glassPathFigure1.IsClosed = true;

			// The second strip runs parallel, shifted away from the corner by twice the thickness
			// at both ends; in the example its corners are (182.5,5), (195,17.5), (195,20) and
			// (180,5).
			PathFigure glassPathFigure2 = new PathFigure();
			glassPathFigure2.StartPoint = new Point(glassLinePositionX - glassLineDiffBound, glassLinePositionBound);
			glassPathFigure2.Segments.Add(new LineSegment(new Point(glassLine2PositionX, glassLinePositionY + glassLineDiffBound), true));
			glassPathFigure2.Segments.Add(new LineSegment(new Point(glassLine2PositionX, glassLinePositionY + glassLineDiffBound + glassLineThickness), true));
			glassPathFigure2.Segments.Add(new LineSegment(new Point(glassLinePositionX - glassLineDiffBound - glassLineThickness, glassLinePositionBound), true));
			glassPathFigure2.Segments.Add(new LineSegment(glassPathFigure2.StartPoint, true));
			glassPathFigure2.IsClosed = true;

			// (byte)(0.5f * 255) truncates 127.5 to 127, so the two end colours differ only in
			// that argument, 0 against 127; this one brush is shared by both strips.
			Brush glassPathBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(Colors.White, 10f, (byte)(0f * 255)), ColorHelper.Colorize(Colors.White, 10f, (byte)(0.5f * 255)), LinearGradientType.BackwardDiagonal);
			glassPathBrush.Opacity = 0.5;

			if (glassPathBrush.CanFreeze) glassPathBrush.Freeze();

			PathGeometry glassPathGeometry1 = new PathGeometry();
			glassPathGeometry1.Figures.Add(glassPathFigure1);
			drawingContext.DrawGeometry(glassPathBrush, null, glassPathGeometry1);

			PathGeometry glassPathGeometry2 = new PathGeometry();
			glassPathGeometry2.Figures.Add(glassPathFigure2);
			drawingContext.DrawGeometry(glassPathBrush, null, glassPathGeometry2);

			// Reached only after the custom drawing and only for shapes other than None.
			base.OnRender(drawingContext);
		}
	}
}
