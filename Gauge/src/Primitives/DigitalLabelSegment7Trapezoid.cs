/*
 * Draws characters for the gauge's digital label as seven-segment LED glyphs, each segment being a
 * filled polygon whose corners are fixed fractions of the character's cell. DrawCharacter turns a
 * character into a list of segment kinds, first paints the seven standard segments with
 * DimmedBrush as an unlit background, and then paints the chosen segments with Foreground under
 * LedOpacity. RenderSegment builds one segment's outline as a PathFigure and fills it. Dots and
 * colons skip the segment path and are drawn as circles. Defining CODE_ANALYSIS here keeps the
 * SuppressMessage attributes below, which are conditional on that symbol, in the compiled output.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    /////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Implements a seven-segment LED typeface rendered with trapezoids.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")] // Disables CodeAnalysis warning: Maintainability rule - avoid unmaintainable code.
    internal class DigitalLabelSegment7Trapezoid : DigitalLabelBase {

        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Specifies the segments that can be rendered.
        /// </summary>
        private enum SegmentsType {
            /// <summary>
            /// Values start at 1, and Top through Middle must stay contiguous (1 to 7), because
            /// DrawCharacter loops over that integer range to paint the dimmed background.
            /// RenderSegment takes the value as an int and casts it back to this enum.
            /// </summary>
            Top = 1,
            TopLeft = 2,
            TopRight = 3,
            BottomLeft = 4,
            BottomRight = 5,
            BottomMiddle = 6,
            Middle = 7,
            /// <summary>
            /// From here on the members are extra shapes used only for symbols and some letters.
            /// They sit outside the 1 to 7 range, so they are drawn only when lit and never appear
            /// dimmed.
            /// </summary>
            ForwardSlash = 8,
            BackSlash = 9,
            VerticalBar = 10,
            HorizontalBar = 11,
            UpperBar = 12,
            LowerBar = 13,
            /// <summary>
            /// These eight small hexagons make two tiny rings, four pieces each, which are placed
            /// around ForwardSlash to form the percent sign.
            /// </summary>
            PercentUpperTop = 14,
            PercentUpperLeft = 15,
            PercentUpperRight = 16,
            PercentUpperBottom = 17,
            PercentLowerTop = 18,
            PercentLowerLeft = 19,
            PercentLowerRight = 20,
            PercentLowerBottom = 21,
        }
	    
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Renders an LED segment.
        /// </summary>
        /// <param name="drawingContext">A <see cref="DrawingContext"/>.</param>
        /// <param name="rect">The <see cref="Rect"/> in which to draw.</param>
        /// <param name="foreground">The foreground brush to use.</param>
        /// <param name="segment">The number of the segment.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")] // Disables CodeAnalysis warning: Maintainability rule - avoid unmaintainable code.
        private static void RenderSegment(DrawingContext drawingContext, Rect rect, Brush foreground, int segment) {
			// Horizontal layout: the glyph uses 80% of the cell width, starting 10% of that width
			// in from the left. For a cell 100 wide, w = 80 and x = Left + 8, so the glyph spans
			// Left + 8 to Left + 88. Most x offsets below are thirds of w.
			double w = rect.Width * 0.8;
			// Vertical offsets are sixths of the full cell height. For a cell 120 high, h / 6 =
			// 20, which is the thickness of the horizontal segments.
			double h = rect.Height;
			double x = rect.Left + w * 0.1;
			double y = rect.Top;

			// The inset is 1.25% of the cell width (1.25 for width 100). It pulls in the ends of
			// Top, BottomMiddle and Middle so they leave a thin gap against the slanted ends of
			// the vertical segments.
			double inset = rect.Width * 0.0125;

			// pf stays null for any int that matches no case below, such as 0 or 22, and the check
			// after the switch then draws nothing.
			PathFigure pf = null;
			switch ((SegmentsType)segment) {
				// Top is a trapezoid, wide along the top edge and narrowing to the middle third
				// one sixth lower. With w = 80 and h = 120, and measured from x, its corners are
				// (1.25, 0), (78.75, 0), (52.08, 20) and (27.92, 20).
				case SegmentsType.Top:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + inset, y);
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0 + w / 3.0, y), true));
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0, y + h / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + inset + w / 3.0, y + h / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// TopLeft runs down the left third. Its outer edge spans 0 to 2h/6 and its inner
				// edge, at x + w/3, spans h/6 to 2.5h/6. Its lower tip at (x + w/6, y + h/2) is
				// the same point where BottomLeft starts and close to Middle's left tip, so the
				// three meet at one spot.
				case SegmentsType.TopLeft:
					pf = new PathFigure();
					pf.StartPoint = new Point(x, y);
					pf.Segments.Add(new LineSegment(new Point(x + w / 3.0, y + h / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w / 3.0, y + h * 2.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w / 2.0 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x, y + h * 2.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// TopRight is TopLeft mirrored into the right third, x + 2w/3 to x + w. Its lower
				// tip at (x + 5w/6, y + h/2) is shared with BottomRight.
				case SegmentsType.TopRight:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 2.0 / 3.0, y + h / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0 + w / 3.0, y), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0 + w / 3.0, y + h * 2.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0 + w / 2.0 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, y + h * 2.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// BottomLeft is TopLeft mirrored vertically. It starts at the shared mid tip, its
				// inner edge runs from 3.5h/6 to 5h/6, and its outer edge runs from 4h/6 to the
				// bottom-left corner.
				case SegmentsType.BottomLeft:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.0 / 2.0 / 3.0, y + h * 3.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.0 / 3.0, y + h * 3.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.0 / 3.0, y + h * 5.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x, y + h), true));
					pf.Segments.Add(new LineSegment(new Point(x, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// BottomRight mirrors BottomLeft into the right third and starts from TopRight's
				// lower tip.
				case SegmentsType.BottomRight:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 2.0 / 3.0 + w * 1.0 / 2.0 / 3.0, y + h * 3.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0 + w / 3.0, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0 + w / 3.0, y + h), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, y + h * 5.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, y + h * 3.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// BottomMiddle is Top flipped upside down: narrow along 5h/6 and full width along
				// the bottom edge, using the same inset at both ends.
				case SegmentsType.BottomMiddle:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + inset + w / 3.0, y + h * 5.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0, y + h * 5.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0 + w / 3.0, y + h), true));
					pf.Segments.Add(new LineSegment(new Point(x + inset, y + h), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// Middle is a hexagon one sixth thick, between 2.5h/6 and 3.5h/6 (50 to 70 when h
				// = 120). Its flat edges run between x + w/3 and x + 2w/3, in line with the inner
				// edges of the vertical segments, and its pointed ends reach the mid tips of those
				// segments.
				case SegmentsType.Middle:
					pf = new PathFigure();
					pf.StartPoint = new Point(x - inset + w * 2.0 / 3.0 + w / 2.0 / 3.0, y + h * 3.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0, y + h * 2.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + inset + w / 3.0, y + h * 2.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + inset + w / 2.0 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + inset + w / 3.0, y + h * 3.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x - inset + w * 2.0 / 3.0, y + h * 3.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// ForwardSlash is two parallelogram arms joined at the glyph centre (x + w/2, y +
				// h/2). The path passes through the centre twice so both arms form one figure.
				// With w = 80 and h = 120, the upper arm reaches (66.67, 0) to (80, 20) and the
				// lower arm reaches (0, 100) to (13.33, 120), measured from (x, y).
				case SegmentsType.ForwardSlash:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.5 / 3.0, y + h * 2.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.5 / 3.0, y), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, y + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.5 / 3.0, y + h), true));
					pf.Segments.Add(new LineSegment(new Point(x, y + h * 5.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// BackSlash mirrors ForwardSlash left to right. Its upper arm reaches the top-left
				// corner and its lower arm the bottom-right, and both are again joined through the
				// centre point.
				case SegmentsType.BackSlash:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.0 / 3.0, y + h * 3.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x, y + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.5 / 3.0, y), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 2.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, y + h * 5.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.5 / 3.0, y + h * 6.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.VerticalBar:
					// VerticalBar is a strip w/6 wide centred on x + w/2; with w = 80 it runs from
					// x + 33.33 to x + 46.67. Both halves pinch to the centre point so that, in
					// '+', it crosses HorizontalBar at the same vertex.
					double right = x + w * 3.5 * 0.5 / 3.0;
					double left = x + w * 2.5 * 0.5 / 3.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(right, y + h * 2.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(right, y), true));
					pf.Segments.Add(new LineSegment(new Point(left, y), true));
					pf.Segments.Add(new LineSegment(new Point(left, y + h * 2.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(left, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(left, y + h * 6.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(right, y + h * 6.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(right, y + h * 4.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.HorizontalBar:
					// HorizontalBar uses the same band as Middle, 2.5h/6 to 3.5h/6, but spans the
					// full width x to x + w and pinches to the centre point. The variables top and
					// bottom are declared here and assigned again in the UpperBar and LowerBar
					// cases, since all switch sections share one scope, so removing this case
					// would stop those cases compiling.
					double top = y + h * 2.5 / 6.0;
					double bottom = y + h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.0 / 3.0, top);
					pf.Segments.Add(new LineSegment(new Point(x, top), true));
					pf.Segments.Add(new LineSegment(new Point(x, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.UpperBar:
					// The offset is h/8 (15 when h = 120). UpperBar is HorizontalBar moved up by
					// this amount, giving a band of 35 to 55. offset is declared here and reused
					// by LowerBar.
					double offset = h * 0.75 / 6.0;
					top = y - offset + h * 2.5 / 6.0;
					bottom = y - offset + h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.0 / 3.0, top);
					pf.Segments.Add(new LineSegment(new Point(x, top), true));
					pf.Segments.Add(new LineSegment(new Point(x, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y - offset + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y - offset + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.LowerBar:
					// LowerBar is HorizontalBar moved down by the same h/8, giving a band of 65 to
					// 85 when h = 120. Together with UpperBar it forms '='.
					offset = h * 0.75 / 6.0;
					top = y + offset + h * 2.5 / 6.0;
					bottom = y + offset + h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 1.0 / 3.0, top);
					pf.Segments.Add(new LineSegment(new Point(x, top), true));
					pf.Segments.Add(new LineSegment(new Point(x, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + offset + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, bottom), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 3.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 2.0 / 3.0, top), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 / 3.0, y + offset + h * 3.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				// This is the top piece of the upper percent ring: a flat hexagon spanning x + w/8
				// to x + 7w/24 and y + h/12 to y + h/6. With w = 80 and h = 120 that is x + 10 to
				// x + 23.33 and y + 10 to y + 20.
				case SegmentsType.PercentUpperTop:
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 0.5 / 3.0, y + h * 0.5 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 * 0.5 / 3.0, y + h * 0.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.75 * 0.5 / 3.0, y + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 * 0.5 / 3.0, y + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.5 / 3.0, y + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.75 * 0.5 / 3.0, y + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentUpperLeft:
					// w1 and h1 shift a shared piece shape. Both are zero here, so
					// PercentUpperLeft sits at the base position, an upright hexagon spanning x +
					// w/12 to x + w/6 and y + h/8 to y + 1.75h/6. They are declared in this case
					// and reassigned by the later percent cases.
					double w1 = w * 0.0 * 0.5 / 3.0;
					double h1 = h * 0.0 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 1.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.0 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentUpperRight:
					// Shifting the left piece by w/6 (13.33 when w = 80) puts the right piece on
					// the other side of the ring.
					w1 = w * 1.0 * 0.5 / 3.0;
					h1 = h * 0.0 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 1.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.0 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentUpperBottom:
					// PercentUpperTop's shape moved down by h/6 closes the ring at the bottom.
					// Only h1 is set because this case does not use w1.
					h1 = h * 1.0 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 1.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentLowerTop:
					// The lower ring repeats the upper one shifted by w1 = 0.75w and h1 = 3.5h/6
					// (60 and 70 for an 80 by 120 glyph), so it sits below and to the right of the
					// slash's centre.
					w1 = w * 4.5 * 0.5 / 3.0;
					h1 = h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.5 * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentLowerLeft:
					w1 = w * 4.5 * 0.5 / 3.0;
					h1 = h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 1.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.0 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentLowerRight:
					// 5.5 × 0.5 / 3 is w/6 more than the lower-left offset of 0.75w, keeping the
					// same left-to-right spacing as the upper ring.
					w1 = w * 5.5 * 0.5 / 3.0;
					h1 = h * 3.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 1.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.0 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
				case SegmentsType.PercentLowerBottom:
					w1 = w * 4.5 * 0.5 / 3.0;
					// Starting h/6 lower than PercentLowerTop, this piece closes the lower ring.
					h1 = h * 4.5 / 6.0;
					pf = new PathFigure();
					pf.StartPoint = new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0);
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.5 * 0.5 / 3.0, y + h1 + h * 0.5 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 1.5 * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.5 / 3.0, y + h1 + h * 1.0 / 6.0), true));
					pf.Segments.Add(new LineSegment(new Point(x + w1 + w * 0.75 * 0.5 / 3.0, y + h1 + h * 0.75 / 6.0), true));
					pf.Segments.Add(new LineSegment(pf.StartPoint, true));
					pf.IsClosed = true;
					break;
			}

			// An unknown segment value ends here without drawing anything and without an error.
			if (pf == null)
				return;

			// Each segment becomes its own geometry and is filled with no pen, so nothing strokes
			// its outline. The brush the caller passes in decides whether the segment looks dimmed
			// or lit.
			PathGeometry pg = new PathGeometry();
			pg.Figures.Add(pf);
			drawingContext.DrawGeometry(foreground, null, pg);
        }
		
	    /////////////////////////////////////////////////////////////////////////////////////////
	    /// <summary>
	    /// Returns whether the specified character is for a dot.
	    /// </summary>
	    /// <param name="ch">The character to test.</param>
	    /// <returns>An indentification indicating whether the specified character is for a dot.</returns>
	    protected override bool IsDecimalPoint(char ch) {
		// These are the two characters that DrawCharacter draws as round dots instead of segments.
		return ('.' == ch) || (':' == ch);
	    }

        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Renders the specified character.
        /// </summary>
        /// <param name="drawingContext">A <see cref="DrawingContext"/>.</param>
        /// <param name="rect">The <see cref="Rect"/> in which to draw.</param>
        /// <param name="ch">The character to render.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] // Disables CodeAnalysis warning: Maintainability rule - avoid excessive complexity.
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")] // Disables CodeAnalysis warning: Maintainability rule - avoid unmaintainable code.
	    protected override void DrawCharacter(DrawingContext drawingContext, Rect rect, char ch) {
			// Every branch of the switch below assigns this, including default, so it is always
			// assigned before the drawing loop.
			SegmentsType[] segments;

			// A dot is a circle 0.6 of the cell width across, inset 0.2 from the left so it is
			// centred, and resting on the bottom edge. For a cell 10 wide it is 6 across, at Left
			// + 2 and Bottom - 6. It returns early, so no dimmed segments are drawn behind it.
			if (ch == '.') {
				double w = rect.Width * 0.6;
				double x = rect.Left + rect.Width * 0.2;
				// The try/finally keeps PushOpacity and Pop balanced even if drawing throws.
				// Without it, the opacity would stay applied to later drawing in the same context.
				drawingContext.PushOpacity(LedOpacity);
				try {
					Geometry g1 = new EllipseGeometry(new Rect(x, rect.Bottom - w, w, w));
					drawingContext.DrawGeometry(Foreground, null, g1);
				}
				finally { drawingContext.Pop(); }
				return;
			}

			if (ch == ':') {
				double w = rect.Width * 0.6;
				double x = rect.Left + rect.Width * 0.2;
				drawingContext.PushOpacity(LedOpacity);
				try {
					// The two colon dots are centred at one quarter and three quarters of the cell
					// height. For a cell 10 wide and 40 high, each is 6 across, with tops at Top +
					// 7 and Top + 27.
					Geometry g1 = new EllipseGeometry(new Rect(x, rect.Top + rect.Height / 4 - w / 2, w, w));
					drawingContext.DrawGeometry(Foreground, null, g1);
					g1 = new EllipseGeometry(new Rect(x, rect.Top + rect.Height * 0.75 - w / 2, w, w));
					drawingContext.DrawGeometry(Foreground, null, g1);
				}
				finally { drawingContext.Pop(); }
				return;
			}

			// Lower and upper case share a branch where their shapes agree. Where they differ, as
			// with c/C, h/H, i/I, l/L, o/O and t/T, each case has its own list.
			switch (ch) {
				case ' ':
					// A space lights no segment, so only the dimmed seven-segment background is
					// drawn for it.
					segments = new SegmentsType[0];
					break;
				case '%':
					// Percent combines ForwardSlash with the two four-piece rings placed at its
					// upper-left and lower-right.
					segments = new SegmentsType[] {
						SegmentsType.ForwardSlash,
						SegmentsType.PercentUpperTop,
						SegmentsType.PercentUpperLeft,
						SegmentsType.PercentUpperRight,
						SegmentsType.PercentUpperBottom,
						SegmentsType.PercentLowerTop,
						SegmentsType.PercentLowerLeft,
						SegmentsType.PercentLowerRight,
						SegmentsType.PercentLowerBottom,
						};
					break;
				case '*':
					// Asterisk uses the same crossed slashes as 'x' and 'X'.
					segments = new SegmentsType[] {
						SegmentsType.ForwardSlash,
						SegmentsType.BackSlash,
						};
					break;
				// Plus crosses VerticalBar and HorizontalBar at the shared centre vertex.
				case '+':
					segments = new SegmentsType[] {
						SegmentsType.VerticalBar,
						SegmentsType.HorizontalBar,
						};
					break;
				case '-':
					segments = new SegmentsType[] {
						SegmentsType.HorizontalBar,
						};
					break;
				case '/':
					segments = new SegmentsType[] {
						SegmentsType.ForwardSlash,
						};
					break;
				case '0':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case '1':
					segments = new SegmentsType[] {
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case '2':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopRight,
						SegmentsType.Middle,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						};
					break;
				case '3':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopRight,
						SegmentsType.Middle,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case '4':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case '5':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case '6':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.BottomLeft,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case '7':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case '8':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.TopRight,
						SegmentsType.BottomLeft,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						SegmentsType.Middle,
						};
					break;
				case '9':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.TopRight,
						SegmentsType.Middle,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case '=':
					segments = new SegmentsType[] {
						SegmentsType.UpperBar,
						SegmentsType.LowerBar,
						};
					break;
				case 'A':
				case 'a':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.TopRight,
						SegmentsType.BottomLeft,
						SegmentsType.BottomRight,
						SegmentsType.Middle,
						};
					break;
				case 'b':
				case 'B':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomRight,
						SegmentsType.Middle,
						};
					break;
				case 'c':
					segments = new SegmentsType[] {
						SegmentsType.Middle,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						};
					break;
				case 'C':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						};
					break;
				case 'd':
				case 'D':
					segments = new SegmentsType[] {
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomLeft,
						SegmentsType.Middle,
						};
					break;
				case 'e':
				case 'E':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.Middle,
						};
					break;
				case 'f':
				case 'F':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.Middle,
						};
					break;
				case 'g':
				case 'G':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomRight,
						};
					break;
				case 'h':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomRight,
						SegmentsType.Middle,
						};
					break;
				case 'H':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						SegmentsType.Middle,
						};
					break;
				// Lowercase 'i' lights only BottomRight, while 'I' below lights the full right
				// side.
				case 'i':
					segments = new SegmentsType[] {
						SegmentsType.BottomRight,
						};
					break;
				case 'I':
					segments = new SegmentsType[] {
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case 'j':
				case 'J':
					segments = new SegmentsType[] {
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomLeft,
						};
					break;
				case 'k':
				case 'K':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.Middle,
						SegmentsType.BottomMiddle,
						};
					break;
				case 'l':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						};
					break;
				case 'L':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						};
					break;
				case 'm':
				case 'M':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case 'n':
				case 'N':
					segments = new SegmentsType[] {
						SegmentsType.BottomLeft,
						SegmentsType.Middle,
						SegmentsType.BottomRight,
						};
					break;
				case 'o':
					segments = new SegmentsType[] {
						SegmentsType.BottomLeft,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						SegmentsType.Middle,
						};
					break;
				case 'O':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case 'p':
				case 'P': 
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.BottomLeft,
						SegmentsType.Middle,
						SegmentsType.TopRight,
						};
					break;
				case 'q':
				case 'Q':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case 'r':
				case 'R':
					segments = new SegmentsType[] {
						SegmentsType.Middle,
						SegmentsType.BottomLeft,
						};
					break;
				case 's':
				case 'S':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case 't':
					segments = new SegmentsType[] {
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						SegmentsType.Middle,
						};
					break;
				case 'T':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						};
					break;
				case 'u':
				case 'U':
					segments = new SegmentsType[] {
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomRight,
						SegmentsType.TopLeft,
						SegmentsType.TopRight,
						};
					break;
				case 'v':
				case 'V':
					segments = new SegmentsType[] {
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomRight,
						};
					break;
				case 'w':
				case 'W':
					segments = new SegmentsType[] {
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						SegmentsType.BottomRight,
						};
					break;
				case 'X':
				case 'x':
					segments = new SegmentsType[] {
						SegmentsType.ForwardSlash,
						SegmentsType.BackSlash,
						};
					break;
				case 'y':
				case 'Y':
					segments = new SegmentsType[] {
						SegmentsType.TopLeft,
						SegmentsType.Middle,
						SegmentsType.TopRight,
						SegmentsType.BottomRight,
						SegmentsType.BottomMiddle,
						};
					break;
				case 'z':
				case 'Z':
					segments = new SegmentsType[] {
						SegmentsType.Top,
						SegmentsType.TopRight,
						SegmentsType.Middle,
						SegmentsType.BottomLeft,
						SegmentsType.BottomMiddle,
						};
					break;
				case '\\':
					segments = new SegmentsType[] {
						SegmentsType.BackSlash,
						};
					break;
				// Any character not listed, including punctuation and non-Latin letters, shows a
				// single middle bar.
				default:
					segments = new SegmentsType[] {
						SegmentsType.Middle,
						};
					break;
			}

			// This paints the seven standard segments (values 1 to 7) with DimmedBrush and no
			// opacity push, so the unlit segments show as a background. It runs before the lit
			// segments so that those are drawn on top.
			for (int i = (int)SegmentsType.Top; i <= (int)SegmentsType.Middle; i++) {
				RenderSegment(drawingContext, rect, DimmedBrush, i);
			}

			// The lit segments are drawn with Foreground under LedOpacity. The Pop in the finally
			// block below restores the previous opacity.
			drawingContext.PushOpacity(LedOpacity);
			try {
				// The segments are drawn in array order. An empty array, as for space, draws
				// nothing here.
				for (int i = 0; i < segments.Length; i++) {
					RenderSegment(drawingContext, rect, Foreground, (int)segments[i]);
				}
			}
			finally {
				drawingContext.Pop();
			}
	    }
    }
}
