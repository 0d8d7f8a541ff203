/*
 * Draws one character cell of a 14-segment LED-style display into a WPF DrawingContext.
 * DrawCharacter draws '.' and ':' as filled circles and returns early. For any other character it
 * picks a list of segment numbers. It then paints all fourteen segments with DimmedBrush as unlit
 * background, and repaints the chosen ones with Foreground under a single LedOpacity layer.
 * DrawSegment turns a segment number into one thick line inside the cell bounds. Foreground,
 * DimmedBrush and LedOpacity are inherited from DigitalLabelBase.
 */
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <summary>Represents a 14-segment digital label.</summary>
	internal class DigitalLabelSegment14Normal : DigitalLabelBase {
		
		/// <summary>
		/// Draws segment number 1 to 14 as a single line. Horizontal and vertical segments sit half
		/// a stroke inside the outer edge and are inset 1.5 strokes along their length. Inner ends
		/// stop one stroke short of the centre. For example, with bounds (0,0,20,42) the stroke is
		/// 2, and segment 1 runs from (3,1) to (17,1).
		/// </summary>
		private static void DrawSegment(DrawingContext drawingContext, Rect bounds, Brush foreground, int segment) {
			double centerX = bounds.Left + bounds.Width / 2;
			double centerY = bounds.Top + bounds.Height / 2;
			// Stroke size comes from the height alone, so changing the cell width moves segment
			// positions but never changes line thickness.
			double segmentSize = bounds.Height / 21;
			
			// A new pen is built on every call with triangle caps at both ends, so each segment
			// gets pointed tips.
			Pen pen = new Pen();
			pen.Brush = foreground;
			pen.EndLineCap = PenLineCap.Triangle;
			pen.StartLineCap = PenLineCap.Triangle;
			pen.Thickness = segmentSize;
			
			// Any segment number outside 1 to 14 matches no case, so both points stay at (0,0)
			// when the line is drawn.
			Point start = new Point(0, 0);
			Point end = new Point(0, 0);

			switch (segment) {
				case 1: // Top
					start.X = bounds.Left + (segmentSize * 1.5);
					start.Y = bounds.Top + (segmentSize * 0.5);
					end.X = bounds.Right - (segmentSize * 1.5);
					end.Y = start.Y;
					break;
				case 2: // Top left
					start.X = bounds.Left + (segmentSize * 0.5);
					start.Y = bounds.Top + (segmentSize * 1.5);
					end.X = start.X;
					// Upper verticals end one stroke above centerY and lower verticals start one
					// stroke below it, which leaves room for the middle row. With height 42 and
					// top 0, centerY is 21, segment 2 spans y 3 to 19 and segment 4 spans y 23 to
					// 39.
					end.Y = centerY - segmentSize;
					break;
				case 3: // Top right
					start.X = bounds.Right - (segmentSize * 0.5);
					start.Y = bounds.Top + (segmentSize * 1.5);
					end.X = start.X;
					end.Y = centerY - segmentSize;
					break;
				case 4: // Bottom left
					start.X = bounds.Left + (segmentSize * 0.5);
					start.Y = centerY + segmentSize;
					end.X = start.X;
					end.Y = bounds.Bottom - (segmentSize * 1.5);
					break;
				case 5: // Bottom right
					start.X = bounds.Right - (segmentSize * 0.5);
					start.Y = centerY + segmentSize;
					end.X = start.X;
					end.Y = bounds.Bottom - (segmentSize * 1.5);
					break;
				case 6: // Bottom
					start.X = bounds.Left + (segmentSize * 1.5);
					start.Y = bounds.Bottom - (segmentSize * 0.5);
					end.X = bounds.Right - (segmentSize * 1.5);
					end.Y = start.Y;
					break;
				case 7: // Top left diagonal
					// Diagonals run from an inner corner (1.5 strokes in on both axes) to a point
					// one stroke off the centre on both axes.
					start.X = bounds.Left + (segmentSize * 1.5);
					start.Y = bounds.Top + (segmentSize * 1.5);
					end.X = centerX - segmentSize;
					end.Y = centerY - segmentSize;
					break;
				case 8: // Top center
					start.X = centerX;
					start.Y = bounds.Top + (segmentSize * 1.5);
					end.X = start.X;
					end.Y = centerY - segmentSize;
					break;
				case 9: // Top right diagonal
					start.X = bounds.Right - (segmentSize * 1.5);
					start.Y = bounds.Top + (segmentSize * 1.5);
					end.X = centerX + segmentSize;
					end.Y = centerY - segmentSize;
					break;
				case 10: // Middle left
					start.X = bounds.Left + (segmentSize * 1.5);
					// The middle row lies exactly on centerY and stops one stroke either side of
					// centerX, leaving a gap for the centre verticals 8 and 13.
					start.Y = centerY;
					end.X = centerX - segmentSize;
					end.Y = start.Y;
					break;
				case 11: // Middle right
					start.X = bounds.Right - (segmentSize * 1.5);
					start.Y = centerY;
					end.X = centerX + segmentSize;
					end.Y = start.Y;
					break;
				case 12: // Bottom left diagonal
					// This diagonal is given centre-to-corner, the reverse of segment 14. Both
					// caps are triangles, so the direction does not change what is drawn.
					start.X = centerX - segmentSize;
					start.Y = centerY + segmentSize;
					end.X = bounds.Left + (segmentSize * 1.5);
					end.Y = bounds.Bottom - (segmentSize * 1.5);
					break;
				case 13: // Bottom center
					start.X = centerX;
					start.Y = centerY + segmentSize;
					end.X = start.X;
					end.Y = bounds.Bottom - (segmentSize * 1.5);
					break;
				case 14: // Bottom right diagonal
					start.X = centerX + segmentSize;
					start.Y = centerY + segmentSize;
					end.X = bounds.Right - (segmentSize * 1.5);
					end.Y = bounds.Bottom - (segmentSize * 1.5);
					break;
			}
			
			drawingContext.DrawLine(pen, start, end);
		}

		/// <summary>Gets a value indicating whether the character is a decimal point.</summary>
		/// <param name="character">The character being tested.</param>
		/// <returns>
		/// 	<c>True</c> if the character is a decimal point; otherwise, <c>false</c>.
		/// </returns>
		protected override bool IsDecimalPoint(char character) {
			// These are the same two characters that DrawCharacter draws as dots instead of
			// segments.
			return
				(character == '.') ||
				(character == ':');
		}

		/// <summary>Processes drawing of a character.</summary>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> into which the character is drawn.</param>
		/// <param name="bounds">The bounds within which to draw the character.</param>
		/// <param name="character">The character to draw.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] 
		protected override void DrawCharacter(DrawingContext drawingContext, Rect bounds, char character) {
			// Digital point?
			if (character == '.') {
				// The dot is 60% of the cell width, and the 20% left offset centres it
				// horizontally: 0.2 + 0.6 + 0.2 = 1. The dot sits on the bottom edge, so a width
				// of 10 gives a 6-wide circle spanning x 2 to 8.
				double diameter = bounds.Width * 0.6;
				double left = bounds.Left + bounds.Width * 0.2;
				
				// No dimmed phantom is drawn for the dot. Only the lit circle is drawn, and Pop in
				// the finally block removes the opacity layer even if drawing throws.
				drawingContext.PushOpacity(LedOpacity);
				try {
					Geometry geometry = new EllipseGeometry(new Rect(left, bounds.Bottom - diameter, diameter, diameter));
					drawingContext.DrawGeometry(Foreground, null, geometry);
				}
				finally {
					drawingContext.Pop();
				}

				return;
			}

			// Colon?
			if (character == ':') {
				double diameter = bounds.Width * 0.6;
				double left = bounds.Left + bounds.Width * 0.2;

				drawingContext.PushOpacity(LedOpacity);
				try {
					// The two dots are centred at one quarter and three quarters of the height by
					// subtracting the radius. With top 0, height 40 and width 10, the diameter is
					// 6 and the circles' tops are at y 7 and 27.
					Geometry geometry1 = new EllipseGeometry(new Rect(left, bounds.Top + bounds.Height / 4.0 - diameter / 2.0, diameter, diameter));
					drawingContext.DrawGeometry(Foreground, null, geometry1);

					Geometry geometry2 = new EllipseGeometry(new Rect(left, bounds.Top + bounds.Height * 0.75 - diameter / 2.0, diameter, diameter));
					drawingContext.DrawGeometry(Foreground, null, geometry2);
				}
				finally {
					drawingContext.Pop();
				}

				return;
			}

			// Each case lists segment numbers in DrawSegment's numbering. Order within a list does
			// not matter because every listed segment is drawn with the same brush.
			int[] drawnSegmentsCache;

			switch (character) {
				case ' ':
					// A space lights nothing, so the cell shows only the dimmed segments.
					drawnSegmentsCache = new int[] { };
					break;
				case 'A':
					drawnSegmentsCache = new int[] { 1, 2, 3, 4, 5, 10, 11 };
					break;
				case 'a':
					drawnSegmentsCache = new int[] { 4, 10, 14, 6 };
					break;
				case 'B':
					drawnSegmentsCache = new int[] { 1, 13, 8, 6, 3, 5, 11, 10 };
					break;
				case 'b':
					drawnSegmentsCache = new int[] { 2, 4, 10, 14, 6 };
					break;
				case 'C':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6 };
					break;
				case 'c':
					drawnSegmentsCache = new int[] { 10, 11, 4, 6 };
					break;
				case 'D':
					drawnSegmentsCache = new int[] { 1, 6, 3, 5, 8, 13 };
					break;
				case 'd':
					drawnSegmentsCache = new int[] { 3, 11, 12, 6, 5 };
					break;
				case 'E':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 10 };
					break;
				case 'e':
					drawnSegmentsCache = new int[] { 4, 10, 12, 6 };
					break;
				case 'F':
				// Upper and lower case share one pattern here, as 'X' and 'x' do below.
				case 'f':
					drawnSegmentsCache = new int[] { 1, 2, 4, 10 };
					break;
				case 'G':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 5, 11 };
					break;
				case 'g':
					drawnSegmentsCache = new int[] { 1, 2, 10, 9, 4, 6 };
					break;
				case 'H':
					drawnSegmentsCache = new int[] { 10, 2, 4, 11, 3, 5 };
					break;
				case 'h':
					drawnSegmentsCache = new int[] { 2, 10, 11, 4, 5 };
					break;
				case 'I':
					drawnSegmentsCache = new int[] { 1, 8, 13, 6 };
					break;
				case 'i':
					// Lower-case 'i' is just the lower centre vertical, segment 13.
					drawnSegmentsCache = new int[] { 13 };
					break;
				case 'J':
					drawnSegmentsCache = new int[] { 3, 5, 6, 4 };
					break;
				case 'j':
					drawnSegmentsCache = new int[] { 3, 5, 6 };
					break;
				case 'K':
					drawnSegmentsCache = new int[] { 2, 4, 10, 9, 14 };
					break;
				case 'k':
					drawnSegmentsCache = new int[] { 8, 13, 11, 14 };
					break;
				case 'L':
					drawnSegmentsCache = new int[] { 2, 4, 6 };
					break;
				case 'l':
					drawnSegmentsCache = new int[] { 8, 13 };
					break;
				case 'M':
					drawnSegmentsCache = new int[] { 2, 4, 7, 9, 3, 5 };
					break;
				case 'm':
					drawnSegmentsCache = new int[] { 4, 10, 13, 11, 5 };
					break;
				case 'N':
					drawnSegmentsCache = new int[] { 2, 4, 7, 14, 3, 5 };
					break;
				case 'n':
					drawnSegmentsCache = new int[] { 4, 10, 11, 5 };
					break;
				case 'O':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 3, 5 };
					break;
				case 'o':
					drawnSegmentsCache = new int[] { 4, 10, 11, 5, 6 };
					break;
				case 'P':
					drawnSegmentsCache = new int[] { 1, 3, 10, 11, 2, 4 };
					break;
				case 'p':
					drawnSegmentsCache = new int[] { 1, 2, 9, 10, 4 };
					break;
				case 'Q':
					drawnSegmentsCache = new int[] { 1, 2, 3, 4, 5, 6, 14 };
					break;
				case 'q':
					drawnSegmentsCache = new int[] { 1, 2, 10, 11, 3, 5 };
					break;
				case 'R':
					drawnSegmentsCache = new int[] { 1, 2, 4, 3, 11, 10, 14 };
					break;
				case 'r':
					drawnSegmentsCache = new int[] { 4, 10 };
					break;
				case 'S':
					drawnSegmentsCache = new int[] { 1, 2, 10, 11, 5, 6 };
					break;
				case 's':
					drawnSegmentsCache = new int[] { 11, 14, 6 };
					break;
				case 'T':
					drawnSegmentsCache = new int[] { 1, 8, 13 };
					break;
				case 't':
					drawnSegmentsCache = new int[] { 8, 10, 11, 13 };
					break;
				case 'U':
					drawnSegmentsCache = new int[] { 2, 4, 6, 3, 5 };
					break;
				case 'u':
					drawnSegmentsCache = new int[] { 4, 6, 5 };
					break;
				case 'V':
					drawnSegmentsCache = new int[] { 2, 4, 12, 9 };
					break;
				case 'v':
					drawnSegmentsCache = new int[] { 4, 12 };
					break;
				case 'W':
					drawnSegmentsCache = new int[] { 2, 4, 12, 14, 5, 3 };
					break;
				case 'w':
					drawnSegmentsCache = new int[] { 4, 12, 14, 5 };
					break;
				case 'X':
				case 'x':
					drawnSegmentsCache = new int[] { 7, 14, 9, 12 };
					break;
				case 'Y':
					drawnSegmentsCache = new int[] { 7, 9, 13 };
					break;
				case 'y':
					drawnSegmentsCache = new int[] { 7, 8, 13 };
					break;
				case 'Z':
					drawnSegmentsCache = new int[] { 1, 9, 12, 6 };
					break;
				case 'z':
					drawnSegmentsCache = new int[] { 10, 12, 6 };
					break;
				case '1':
					drawnSegmentsCache = new int[] { 3, 5 };
					break;
				case '2':
					drawnSegmentsCache = new int[] { 1, 3, 10, 11, 4, 6 };
					break;
				case '3':
					drawnSegmentsCache = new int[] { 1, 3, 5, 6, 10, 11 };
					break;
				case '4':
					drawnSegmentsCache = new int[] { 2, 10, 11, 3, 5 };
					break;
				case '5':
					drawnSegmentsCache = new int[] { 1, 2, 10, 11, 5, 6 };
					break;
				case '6':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 5, 10, 11 };
					break;
				case '7':
					drawnSegmentsCache = new int[] { 1, 3, 5 };
					break;
				case '8':
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 3, 5, 10, 11 };
					break;
				case '9':
					drawnSegmentsCache = new int[] { 1, 2, 10, 11, 3, 5, 6 };
					break;
				case '0':
					// '0' uses the same six outer segments as 'O', so the two are drawn
					// identically.
					drawnSegmentsCache = new int[] { 1, 2, 4, 6, 3, 5 };
					break;
				case '+':
					drawnSegmentsCache = new int[] { 8, 13, 10, 11 };
					break;
				case '-':
					drawnSegmentsCache = new int[] { 10, 11 };
					break;
				case '/':
					drawnSegmentsCache = new int[] { 9, 12 };
					break;
				case '\\':
					drawnSegmentsCache = new int[] { 7, 14 };
					break;
				default:
					// Any character not listed, such as '*' or '?', lights only segment 11, the
					// right half of the middle row.
					drawnSegmentsCache = new int[] { 11 };
					break;
			}
			
			// Phantom LEDs are drawn in dimmed color
			for (int segmentCacheIndex = 1; segmentCacheIndex <= 14; segmentCacheIndex++) {
				// All fourteen segments are painted dimmed first, outside the opacity layer. Lit
				// segments are then drawn over the same lines, so unlit positions stay visible as
				// faint outlines.
				DrawSegment(drawingContext, bounds, DimmedBrush, segmentCacheIndex);
			}

			// Push once so that we don't use a lot of layers due to push/pop for each segment drawn
			drawingContext.PushOpacity(LedOpacity);
			try {
				// Only the segments in the chosen list are repainted, in Foreground and at
				// LedOpacity, over their dimmed copies.
				for (int segmentCacheIndex = 0; segmentCacheIndex < drawnSegmentsCache.Length; segmentCacheIndex++) {
					DrawSegment(drawingContext, bounds, Foreground, drawnSegmentsCache[segmentCacheIndex]);
				}
			}
			finally {
				// This Pop matches the single PushOpacity above, keeping the drawing context's
				// push/pop stack balanced for whatever is drawn next.
				drawingContext.Pop();
			}
		}
	}
}
