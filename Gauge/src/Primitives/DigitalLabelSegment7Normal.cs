/*
 * Draws one character as a seven-segment LED digit inside a given rectangle, using WPF drawing
 * calls. DrawCharacter turns the character into a list of segment numbers. It first paints all
 * seven segments with DimmedBrush so unlit segments stay faintly visible, then paints the chosen
 * ones with Foreground under LedOpacity. DrawSegment turns a segment number into one thick line,
 * sized from the rectangle height. '.', ':' and '+' are drawn directly and return before the
 * segment passes; IsDecimalPoint answers true for the first two.
 */
using System.Windows;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <summary>
	/// Represents a seven-segment normal digital label.
	/// </summary>
	internal class DigitalLabelSegment7Normal : DigitalLabelBase {

		// Functions
		private static void DrawSegment(DrawingContext drawingContext, Rect labelRectangle, Brush brush, int segment) {
			// Vertical centre of the cell: the middle segment lies on it, and the vertical
			// segments stop one stroke width short of it from either side.
			double segmentY = labelRectangle.Top + (labelRectangle.Height / 2);

			// Stroke thickness scales with height only; a 42-high cell gives a width of 2.
			double segmentWidth = labelRectangle.Height / 21;

			Pen segmentPen = new Pen();
			segmentPen.Brush = brush;
			// Triangle caps extend each end by half the thickness to a point, giving beveled tips;
			// the 1.5-width insets below leave room for those tips so neighbouring segments don't
			// touch.
			segmentPen.EndLineCap = PenLineCap.Triangle;
			segmentPen.StartLineCap = PenLineCap.Triangle;
			segmentPen.Thickness = segmentWidth;

			Point point1 = new Point(0, 0);
			Point point2 = new Point(0, 0);

			// Numbering, from the coordinates: 1 top, 2 upper left, 3 upper right, 4 lower left, 5
			// lower right, 6 bottom, 7 middle. Any other value leaves both points at (0,0).
			switch (segment) {
				case 1:
					// Offsetting by half a width keeps the stroke inside the rectangle. With Left
					// 0, Width 20, Top 0 and width 2, this runs from (3,1) to (17,1).
					point1.X = labelRectangle.Left + (segmentWidth * 1.5);
					point1.Y = labelRectangle.Top + (segmentWidth * 0.5);
					point2.X = labelRectangle.Right - (segmentWidth * 1.5);
					point2.Y = point1.Y;
					break;
				case 2:
					// The left verticals sit half a width in from the left edge and run from 1.5
					// widths below the top to one width above the centre.
					point1.X = labelRectangle.Left + (segmentWidth * 0.5);
					point1.Y = labelRectangle.Top + (segmentWidth * 1.5);
					point2.X = point1.X;
					point2.Y = segmentY - segmentWidth;
					break;
				case 3:
					point1.X = labelRectangle.Right - (segmentWidth * 0.5);
					point1.Y = labelRectangle.Top + (segmentWidth * 1.5);
					point2.X = point1.X;
					point2.Y = segmentY - segmentWidth;
					break;
				case 4:
					point1.X = labelRectangle.Left + (segmentWidth * 0.5);
					// The lower verticals mirror the upper ones, starting one width below the
					// centre.
					point1.Y = segmentY + segmentWidth;
					point2.X = point1.X;
					point2.Y = labelRectangle.Bottom - (segmentWidth * 1.5);
					break;
				case 5:
					point1.X = labelRectangle.Right - (segmentWidth * 0.5);
					point1.Y = segmentY + segmentWidth;
					point2.X = point1.X;
					point2.Y = labelRectangle.Bottom - (segmentWidth * 1.5);
					break;
				case 6:
					point1.X = labelRectangle.Left + (segmentWidth * 1.5);
					point1.Y = labelRectangle.Bottom - (segmentWidth * 0.5);
					point2.X = labelRectangle.Right - (segmentWidth * 1.5);
					point2.Y = point1.Y;
					break;
				case 7:
					point1.X = labelRectangle.Left + (segmentWidth * 1.5);
					// The middle bar has no half-width offset because it is centred on segmentY.
					point1.Y = segmentY;
					point2.X = labelRectangle.Right - (segmentWidth * 1.5);
					point2.Y = point1.Y;
					break;
			}

			drawingContext.DrawLine(segmentPen, point1, point2);
		}

		/// <summary>
		/// Determines whether the specified character is supported.
		/// </summary>
		/// <param name="c">The character.</param>
		/// <returns>
		/// <c>true</c> if the character is supported; otherwise, <c>false</c>.
		/// </returns>
		protected override bool IsDecimalPoint(char c) {
			// These are the two characters DrawCharacter renders as dots instead of segments.
			return ((c == '.') || (c == ':'));
		}

		/// <summary>
		/// Draws the label.
		/// </summary>
		/// <param name="drawingContext">The drawing context.</param>
		/// <param name="labelRectangle">The label rectangle.</param>
		/// <param name="c">The character.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void DrawCharacter(DrawingContext drawingContext, Rect labelRectangle, char c) {
			// Order inside each list doesn't matter, since every listed segment is drawn the same
			// way. Several characters share a pattern, for example 'O' and '0', 'I' and '1', and
			// 'v', 'w' and 'x'.
			int[] segments;
			switch (c) {
				case ' ':
					// An empty list leaves only the dimmed background segments.
					segments = new int[] { };
					break;
				case '-':
					segments = new int[] { 7 };
					break;
				case '0':
					segments = new int[] { 1, 2, 4, 6, 3, 5 };
					break;
				case '1':
					segments = new int[] { 3, 5 };
					break;
				case '2':
					segments = new int[] { 1, 3, 7, 4, 6 };
					break;
				case '3':
					segments = new int[] { 1, 3, 7, 5, 6 };
					break;
				case '4':
					segments = new int[] { 2, 7, 3, 5 };
					break;
				case '5':
					segments = new int[] { 1, 2, 7, 5, 6 };
					break;
				case '6':
					segments = new int[] { 1, 2, 7, 4, 5, 6 };
					break;
				case '7':
					segments = new int[] { 1, 3, 5 };
					break;
				case '8':
					segments = new int[] { 1, 2, 3, 4, 5, 6, 7 };
					break;
				case '9':
					segments = new int[] { 1, 2, 3, 7, 5, 6 };
					break;
				case 'A':
				case 'a':
					segments = new int[] { 1, 2, 3, 4, 5, 7 };
					break;
				case 'b':
				case 'B':
					segments = new int[] { 2, 4, 6, 5, 7 };
					break;
				case 'c':
					segments = new int[] { 7, 4, 6 };
					break;
				case 'C':
					segments = new int[] { 1, 2, 4, 6 };
					break;
				case 'd':
				case 'D':
					segments = new int[] { 3, 5, 6, 4, 7 };
					break;
				case 'E':
				case 'e':
					segments = new int[] { 1, 2, 4, 6, 7 };
					break;
				case 'f':
				case 'F':
					segments = new int[] { 1, 2, 4, 7 };
					break;
				case 'g':
				case 'G':
					segments = new int[] { 1, 2, 4, 6, 5 };
					break;
				case 'h':
					segments = new int[] { 2, 4, 5, 7 };
					break;
				case 'H':
					segments = new int[] { 2, 4, 3, 5, 7 };
					break;
				case 'i':
					segments = new int[] { 5 };
					break;
				case 'I':
					segments = new int[] { 3, 5 };
					break;
				case 'j':
				case 'J':
					segments = new int[] { 3, 5, 6, 4 };
					break;
				case 'k':
				case 'K':
					segments = new int[] { 2, 4, 7, 6 };
					break;
				case 'l':
					segments = new int[] { 2, 4 };
					break;
				case 'L':
					segments = new int[] { 2, 4, 6 };
					break;
				case 'm':
				case 'M':
					segments = new int[] { 1, 2, 4, 3, 5 };
					break;
				case 'n':
				case 'N':
					segments = new int[] { 4, 7, 5 };
					break;
				case 'o':
					segments = new int[] { 4, 5, 6, 7 };
					break;
				case 'O':
					segments = new int[] { 1, 2, 4, 6, 3, 5 };
					break;
				case 'p':
				case 'P':
					segments = new int[] { 1, 2, 4, 7, 3 };
					break;
				case 'q':
				case 'Q':
					segments = new int[] { 1, 2, 7, 3, 5 };
					break;
				case 'r':
				case 'R':
					segments = new int[] { 7, 4 };
					break;
				case 's':
				case 'S':
					segments = new int[] { 1, 2, 7, 5, 6 };
					break;
				case 't':
					segments = new int[] { 3, 5, 7 };
					break;
				case 'T':
					segments = new int[] { 1, 3, 5 };
					break;
				case 'u':
				case 'U':
					segments = new int[] { 4, 6, 5, 2, 3 };
					break;
				case 'v':
				case 'V':
					segments = new int[] { 4, 6, 5 };
					break;
				case 'w':
				case 'W':
					segments = new int[] { 4, 6, 5 };
					break;
				case 'X':
				case 'x':
					segments = new int[] { 4, 6, 5 };
					break;
				case 'Y':
				case 'y':
					segments = new int[] { 2, 7, 3, 5, 6 };
					break;
				case 'Z':
				case 'z':
					segments = new int[] { 1, 3, 7, 4, 6 };
					break;
				case '.':
					// The dot diameter is 60% of the width, and the left edge is at 20%, which
					// centres it horizontally and rests it on the bottom edge. Width 10 gives a
					// 6-wide dot starting 2 in from the left.
					double dotWidth = labelRectangle.Width * 0.6;
					double dotLeftPos = labelRectangle.Left + labelRectangle.Width / 5;
					// Opacity is popped in finally so that an exception doesn't leave it on the
					// context's stack for later drawing. No dimmed segments are drawn behind dots.
					drawingContext.PushOpacity(LedOpacity);
					try {
						drawingContext.DrawGeometry(Foreground, null, new EllipseGeometry(new Rect(dotLeftPos, labelRectangle.Bottom - dotWidth, dotWidth, dotWidth)));
					}
					finally {
						drawingContext.Pop();
					}
					return;
				case ':':
					double colonWidth = labelRectangle.Width * 0.6;
					double colonLeftPos = labelRectangle.Left + labelRectangle.Width / 5;
					drawingContext.PushOpacity(LedOpacity);
					try {
						// The two dots are centred at one quarter and three quarters of the
						// height, with the same size and left edge as '.'.
						drawingContext.DrawGeometry(Foreground, null, new EllipseGeometry(new Rect(colonLeftPos, (labelRectangle.Top + (labelRectangle.Height / 4)) - (colonWidth / 2), colonWidth, colonWidth)));
						drawingContext.DrawGeometry(Foreground, null, new EllipseGeometry(new Rect(colonLeftPos, (labelRectangle.Top + ((labelRectangle.Height * 3) / 4)) - (colonWidth / 2), colonWidth, colonWidth)));
					}
					finally {
						drawingContext.Pop();
					}
					return;
				// The plus is four arms that meet with a gap of one thickness around the centre.
				// It uses the segment thickness and insets but no LedOpacity and no dimmed
				// background.
				case '+':
					Pen plusPen = new Pen();
					plusPen.Brush = Foreground;
					plusPen.EndLineCap = PenLineCap.Triangle;
					plusPen.StartLineCap = PenLineCap.Triangle;
					plusPen.Thickness = labelRectangle.Height / 21;

					double digitalCenterX = (labelRectangle.Left + labelRectangle.Right) / 2;
					double digitalCenterY = (labelRectangle.Top + labelRectangle.Bottom) / 2;
					// Same value as the pen thickness above, used for the gaps and insets.
					double thickness = labelRectangle.Height / 21;

					Point point1A = new Point(0, 0);
					Point point2A = new Point(0, 0);

					// Upper vertical arm, running from the top inset down to just above the
					// centre.
					point1A.X = digitalCenterX;
					point1A.Y = labelRectangle.Top + (thickness * 1.5);
					point2A.X = digitalCenterX;
					point2A.Y = digitalCenterY - thickness;
					drawingContext.DrawLine(plusPen, point1A, point2A);

					point1A.X = digitalCenterX;
					point1A.Y = digitalCenterY + thickness;
					point2A.X = digitalCenterX;
					point2A.Y = labelRectangle.Bottom - (thickness * 1.5);
					drawingContext.DrawLine(plusPen, point1A, point2A);

					// Left horizontal arm; the right arm mirrors it past the centre gap.
					point1A.X = labelRectangle.Left + (thickness * 1.5);
					point1A.Y = digitalCenterY;
					point2A.X = digitalCenterX - thickness;
					point2A.Y = digitalCenterY;
					drawingContext.DrawLine(plusPen, point1A, point2A);

					point1A.X = digitalCenterX + thickness;
					point1A.Y = digitalCenterY;
					point2A.X = labelRectangle.Right - (thickness * 1.5);
					point2A.Y = digitalCenterY;
					drawingContext.DrawLine(plusPen, point1A, point2A);

					return;
				default:
					// Any character without a case shows just the middle bar, the same as '-'.
					segments = new int[] { 7 };
					break;
			}

			// The dimmed pass comes first so the lit segments are painted over it.
			for (int i = 1; i <= 7; i++)
				DrawSegment(drawingContext, labelRectangle, DimmedBrush, i);

			// LedOpacity wraps only the lit pass; the dimmed segments are drawn at DimmedBrush's
			// own opacity.
			drawingContext.PushOpacity(LedOpacity);
			try {
				foreach (int segment in segments)
					DrawSegment(drawingContext, labelRectangle, Foreground, segment);
			}
			finally {
				drawingContext.Pop();
			}
		}

	}

}
