/*
 * Draws one character as a 5 by 7 grid of dots inside a given rect. DrawCharacter fills a local
 * int array from a switch on the character and draws all 35 cells with DimmedBrush. It then pushes
 * LedOpacity, draws the cells holding 1 with Foreground, uses the values 3 and 2 to cut short the
 * row scan or the whole scan, and pops the opacity in a finally. DrawDot turns a column and row
 * into a dot rect inside the layout rect, square or elliptical according to the shape kept by the
 * constructor. IsDecimalPoint answers false for every character, and nothing is cached between
 * calls, since each call rebuilds the array. The CODE_ANALYSIS define keeps the SuppressMessage
 * attributes in the build, because that attribute type is only emitted when the symbol is defined.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {

	/// <summary>
	/// Represents an element with a 5x7 dot-matrix display.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
	internal class DigitalLabelDotMatrix5by7 : DigitalLabelBase {

		/// <summary>
		/// Set in the constructor and passed to every DrawDot call in both passes, so dimmed and
		/// lit dots always share one shape.
		/// </summary>
		private DotMatrixShapeType dotMatrixShapeType;

		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalLabelDotMatrix5by7"/> class.
		/// </summary>
		internal DigitalLabelDotMatrix5by7(DotMatrixShapeType dotMatrixShapeType) {
			// The value is stored as given, with no check. DrawDot compares it only with Ellipse,
			// so every other value draws square dots. Nothing else here assigns the field, so the
			// shape is fixed for the life of the instance.
			this.dotMatrixShapeType = dotMatrixShapeType;
		}

		/// <summary>
		/// Draws one dot for column i (0 to 4) and row j (0 to 6) in a grid of 5 by 7 equal cells
		/// that fills layoutRect. The indexes are not checked, and values outside those ranges
		/// place the dot outside layoutRect.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		private static void DrawDot(DrawingContext drawingContext, Rect layoutRect, Brush brush, int i, int j, DotMatrixShapeType dotMatrixShapeType) {
			// Columns and rows are sized independently, so a cell is square only when layoutRect
			// has a 5 to 7 ratio. A 50 by 70 rect gives 10 by 10 cells, but a 50 by 50 rect gives
			// cells 10 wide and about 7.14 high. A zero width or height gives zero-sized cells and
			// dots.
			double cellWidth = layoutRect.Width / 5.0;
			double cellHeight = layoutRect.Height / 7.0;
			// Each dot is inset 5% of the cell on every side and takes 90% of the cell's width and
			// height. That leaves a gap of 10% of a cell between neighbours. For a 50 by 70
			// layoutRect the cells are 10 by 10, and column 2, row 3 gives a 9 by 9 dot at offset
			// (20.5, 30.5) from the top left.
			Rect rect = new Rect(layoutRect.Left + cellWidth * .05 + cellWidth * i, layoutRect.Top + cellHeight * .05 + cellHeight * j, cellWidth * .9, cellHeight * .9);
			// Both radii start at zero and only the Ellipse branch changes them, so any other
			// DotMatrixShapeType value, named in the enum or not, draws a plain rectangle.
			double radiusX = 0, radiusY = 0;
			// Radii of half the dot's width and height make the rounded rectangle an ellipse that
			// fills the dot's rect. For a 50 by 100 layoutRect the cells are 10 by about 14.3, so
			// round dots come out taller than wide. Square dots keep radii of zero, which draws a
			// plain rectangle.
			if (dotMatrixShapeType == DotMatrixShapeType.Ellipse) {
				// This is half of the dot width 0.9 * cellWidth. A cell 10 wide gives a dot 9 wide
				// and a radiusX of 4.5, so the corner arcs meet at the middle of each side and no
				// straight edge is left.
				radiusX = cellWidth * .9 / 2.0;
				radiusY = cellHeight * .9 / 2.0;
			}
			// A null pen draws the fill only, with no outline, so the dot stays inside its 90%
			// rect and the gaps between dots stay open.
			drawingContext.DrawRoundedRectangle(brush, null, rect, radiusX, radiusY);
		}

		/// <summary>
		/// Returns a value indicating whether the specified character is displayed.
		/// </summary>
		/// <param name="currentChar">The current character.</param>
		protected override bool IsDecimalPoint(char currentChar) {
			// Returns false for every input, so this class reports no character as a decimal
			// point; '.' is drawn from its own 2 by 2 block in DrawCharacter like any other
			// character.
			return false;
		}

		/// <summary>
		/// Performs the UpdateDisplay logic.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> that is to receive the drawing instructions.</param>
		/// <param name="layoutRect">The <see cref="Rect"/> area into which the control is drawn.</param>
		/// <param name="currentChar">The character being represented by the element.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void DrawCharacter(DrawingContext drawingContext, Rect layoutRect, char currentChar) {
			// 1 = lit dot, 3 = no further lit dots in this row, 2 = no further lit dots in the character
			int[,] charMatrix = new int[5, 7];

			#region Char Matrix

			#region Character: 32 - ' '(Space)

			// charMatrix is indexed [column, row], with columns 0 to 4 left to right and rows 0 to
			// 6 top to bottom, and it starts as all zeros. A character with no case here, such as
			// a control character or anything outside 32 to 126, leaves it all zero. Only the
			// dimmed dots are then drawn, the same as for a space. Within a case the order of
			// assignments does not matter, because only the final contents of the array are read.
			switch (currentChar) {
				// All 35 cells stay 0, so the lit pass reads every cell, matches no branch, and
				// draws nothing over the dimmed dots.
				case ' ':
					// no pixels set!
					break;
				#endregion

				#region Character: 33 - '!'

				// Column 2 is lit in rows 0 to 3 and in row 6. Each 3 at column 3 ends its row
				// just after the lit dot. Rows 4 and 5 carry no marker, so the scan reads all five
				// zero cells of each before it reaches the last dot at [2, 6].
				case '!':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 34 - '"'

				// Rows 0 and 1 need no 3, because their last lit dot is in column 3 and only the
				// zero at column 4 follows; the scan reads it and moves on to the next row.
				case '"':
					charMatrix[1, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[3, 2] = 1;
					// The 2 sits right after the last lit dot at [3, 2]. Rows 3 to 6 hold no lit
					// dots, so they are never scanned.
					charMatrix[4, 2] = 2;
					break;
				#endregion

				#region Character: 35 - '#'

				// The 2 at [4, 6] is the last cell the scan visits, so the scan would end there
				// anyway and it draws the same as a 0. Rows 1, 3 and 5 light columns 1 and 3 and
				// read the zero at column 4 without a marker.
				case '#':
					charMatrix[1, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 36 - '$'

				// Row 4 lights columns 2 and 4 with a zero between them, so no 3 can go in that
				// row without hiding the dot at [4, 4]. The 2 at [3, 6] ends the character after
				// the bottom dot of the stroke at [2, 6].
				case '$':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 37 - '%'

				// This case has no 2. The scan runs on to [4, 6], the last cell, which draws the
				// same dots as ending early would.
				case '%':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 3;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 38 - '&'

				// No 2 is set, because row 6 ends with a lit dot at [4, 6], the last cell. The 3
				// at [2, 3] follows the only lit dot of row 3 at [1, 3], so columns 3 and 4 of
				// that row are skipped.
				case '&':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[0, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 39 - '''

				// The 2 at [3, 2] stops the scan after three dots, so the empty rows 3 to 6 are
				// never read. A 3 there would draw the same dots, but only after reading those 20
				// zero cells.
				case '\'':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 2;
					break;
				#endregion

				#region Character: 40 - '('

				// Rows 1 to 5 each end with a 3 right after their one lit dot. Row 0 has no 3
				// after [3, 0], so the zero at [4, 0] is read. Row 6 ends with a 2 at [4, 6], the
				// last cell.
				case '(':
					charMatrix[3, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 3;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 41 - ')'

				// Rows 2 to 4 light column 3 only and carry no marker, so the zero at column 4 is
				// read in each. The 2 at [2, 6] follows [1, 6] and skips the rest of the last row.
				case ')':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[3, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 2;
					break;
				#endregion

				#region Character: 42 - '*'

				// Row 0 holds no value at all, so the scan reads its five zeros before the first
				// lit dot at [2, 1]. The 2 at [3, 5] ends the character, so row 6 is never scanned
				// and stays dimmed.
				case '*':
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 2;
					break;
				#endregion

				#region Character: 43 - '+'

				case '+':
					// A 3 in column 0 ends an empty row at once and skips its five cells. Markers
					// only shorten the scan. Replacing one with 0 draws the same dots, as long as
					// the marker sat to the right of the row's last lit dot.
					charMatrix[0, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 2;
					break;
				#endregion

				#region Character: 44 - ','

				// The leading 3s skip rows 0 to 3 outright. Row 5 lights [3, 5] with no marker
				// after it, and the 2 at [3, 6] ends the scan after [2, 6], so the tail runs from
				// [1, 4] down to [2, 6].
				case ',':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[0, 2] = 3;
					charMatrix[0, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[3, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 45 - '-'

				// After the bar in row 4 there is no 2, so rows 5 and 6 are read cell by cell, ten
				// zeros in all. A 2 at [0, 5], as '=' uses, would end the scan there and draw the
				// same dots.
				case '-':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[0, 2] = 3;
					charMatrix[0, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 4] = 1;
					break;
				#endregion

				#region Character: 46 - '.'

				// The 3s skip rows 0 to 4 after one read each, and rows 5 and 6 stop at column 3.
				// The lit pass therefore reads 13 cells in all: one in each of rows 0 to 4 and
				// four in each of rows 5 and 6.
				case '.':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[0, 2] = 3;
					charMatrix[0, 3] = 3;
					charMatrix[0, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 47 - '/'

				// Row 0 is skipped by its 3, and the 2 at [1, 5] ends the character after [0, 5].
				// The slash therefore spans rows 1 to 5, and row 6 is never scanned. Row 2 reads
				// the zero at [4, 2] after its dot.
				case '/':
					charMatrix[0, 0] = 3;
					charMatrix[4, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 2;
					break;
				#endregion

				#region Character: 48 - '0'

				// Besides the outline, [3, 2], [2, 3] and [1, 4] light a diagonal inside it. Rows
				// 2 to 4 therefore have zeros between lit dots, and any 3 placed there would hide
				// the dots to its right.
				case '0':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 49 - '1'

				// Each of rows 0 to 5 ends with a 3 after its column 2 dot, and row 1 lights [1,
				// 1] as well. Row 6 lights columns 1 to 3 before the 2 at [4, 6].
				case '1':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 50 - '2'

				// No 2 is set, because row 6 is lit through [4, 6]. Rows 2 and 3 light only [4, 2]
				// and [3, 3], and the 3s at [3, 4] and [2, 5] end rows 4 and 5 after their single
				// dots.
				case '2':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 51 - '3'

				// Row 3 lights only [3, 3] and reads the zero after it. Row 4 reads four zeros
				// before its dot at [4, 4], because a marker can only cut cells to the right of
				// the row's last dot.
				case '3':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[3, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 52 - '4'

				// Rows 2 and 3 have zeros between the diagonal dot and the stem at column 3, so a
				// 3 there would hide the stem dot. The 2 at [4, 6] is the last cell and ends
				// nothing early.
				case '4':
					charMatrix[3, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 53 - '5'

				// The 3 at [1, 1] ends row 1 after [0, 1]. Row 2 lights columns 0 to 3 and reads
				// the zero at [4, 2] without a marker.
				case '5':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 54 - '6'

				// The 3s at [2, 1] and [1, 2] end those rows right after their single dot, down
				// the curve on the left. Rows 4 and 5 light columns 0 and 4 with zeros between
				// them.
				case '6':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 55 - '7'

				// From row 3 down, each row ends with a marker after its one dot, and the 2 at [2,
				// 6] stops the scan after [1, 6]. A 3 there would draw the same, since row 6 is
				// the last row.
				case '7':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 2;
					break;
				#endregion

				#region Character: 56 - '8'

				// Rows 0, 3 and 6 light columns 1 to 3, and the other rows light columns 0 and 4.
				// The only marker is the 2 at [4, 6], the last cell, so it ends nothing early.
				case '8':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 57 - '9'

				// The 2 at [3, 6] follows [2, 6], so the zero at [4, 6] is never read. Row 5
				// lights only [3, 5] and still reads the zero at [4, 5].
				case '9':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 58 - ':'

				// Row 3 has no marker and reads five zeros. In row 4 the 3 sits at [4, 4], after
				// the zero at [3, 4], so it cuts nothing. The 2 at [3, 5] ends the character and
				// leaves row 6 unscanned.
				case ':':
					charMatrix[0, 0] = 3;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 2;
					break;
				#endregion

				#region Character: 59 - ';'

				// The 3s at [0, 0] and [0, 3] skip rows 0 and 3 entirely. The tail steps from [1,
				// 4] and [2, 4] through [2, 5] to [1, 6], where the 2 at [2, 6] ends the scan.
				case ';':
					charMatrix[0, 0] = 3;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[0, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 2;
					break;
				#endregion

				#region Character: 60 - '<'

				// Rows 1 to 5 end with a 3 right after their one dot. Row 0 reads the zero at [4,
				// 0], and row 6 ends with the 2 in the last cell.
				case '<':
					charMatrix[3, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 61 - '='

				case '=':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 4] = 1;
					// A 2 at the start of row 5 ends the character, since rows 5 and 6 hold no lit
					// dots.
					charMatrix[0, 5] = 2;
					break;
				#endregion

				#region Character: 62 - '>'

				// Rows 2 to 4 light [3, 2], [4, 3] and [3, 4] with no marker. Rows 2 and 4 read
				// the zero after their dot, and row 3 reads four zeros before its dot.
				case '>':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[3, 2] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 2;
					break;
				#endregion

				#region Character: 63 - '?'

				case '?':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					// Row 5 is empty, but the scan goes on to the dot at [2, 6]. A 2 here instead
					// of the 3 would drop that dot.
					charMatrix[0, 5] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 64 - '@'

				// The only marker is the 2 at [4, 6], the last cell. Rows 3 to 5 light column 2
				// between the outer columns, so any 3 in them would hide the dot at column 4.
				case '@':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 65 - 'A'

				// These assignments are not in row order. Only which cells end up as 1 matters,
				// and with no markers every cell is visited.
				case 'A':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					break;
				#endregion

				#region Character: 66 - 'B'

				// As in '@', the only marker is the 2 in the last cell, so every cell of the grid
				// is read. Rows 1, 2, 4 and 5 read three zeros between columns 0 and 4.
				case 'B':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 67 - 'C'

				// Rows 2 to 4 end with a 3 at column 1, right after the left stroke, so their
				// three remaining cells are skipped. Rows 1 and 5 need column 4, so they take no
				// marker.
				case 'C':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 68 - 'D'

				// The 3 at [3, 0] and the 2 at [3, 6] each follow a run of three dots from column
				// 0, so [4, 0] and [4, 6] stay dimmed.
				case 'D':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[0, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 69 - 'E'

				// Row 4 lights [0, 4] with no marker and reads the four zeros after it, while rows
				// 1, 2 and 5 end with a 3 at column 1; both forms draw the same dots. Row 6 is lit
				// through the last cell, so no 2 is set.
				case 'E':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 70 - 'F'

				// The 3s at column 1 end rows 1, 2, 4 and 5 after the stem, and the 2 at [1, 6]
				// ends the character after the last stem dot.
				case 'F':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 2;
					break;
				#endregion

				#region Character: 71 - 'G'

				// Row 3 lights [0, 3] and then columns 2 to 4, with a zero at [1, 3] between them.
				// A 3 at [1, 3], like the one at [1, 2], would hide the three dots to its right.
				case 'G':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 72 - 'H'

				case 'H':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 73 - 'I'

				// Rows 1 to 5 end with a 3 after the column 2 stem. Rows 0 and 6 light columns 1
				// to 3; row 0 reads the zero at [4, 0], while row 6 ends with the 2 at [4, 6].
				case 'I':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 74 - 'J'

				// Rows 1 to 4 light [3, j] and read the zero at column 4 without a marker. The 2
				// at [3, 6] follows [2, 6], so [3, 6] and [4, 6] stay dimmed.
				case 'J':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 75 - 'K'

				// The 3s at [3, 2], [2, 3] and [3, 4] end those rows after the arm's dot. Rows 1
				// and 5 light their arm dot at column 3 and read the zero at column 4.
				case 'K':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 76 - 'L'

				// Rows 0 to 5 end with a 3 right after [0, j], so the scan reads two cells in each
				// of them and then all five lit cells of row 6.
				case 'L':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 3;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 3;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 77 - 'M'

				// No markers are set. Row 1 lights [1, 1] and [3, 1], and rows 2 and 3 light [2,
				// j] between the outer columns, so the zeros between them must stay 0 for the
				// outer dots to be drawn.
				case 'M':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 78 - 'N'

				// No markers are set. The diagonal steps through [1, 2], [2, 3] and [3, 4] between
				// the two stems, so each of rows 2 to 4 has zeros on both sides of its diagonal
				// dot.
				case 'N':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 79 - 'O'

				case 'O':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 80 - 'P'

				// Rows 4 and 5 end with a 3 after the stem, and the 2 at [1, 6] ends the character
				// after [0, 6].
				case 'P':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 2;
					break;
				#endregion

				#region Character: 81 - 'Q'

				// No markers are set. Rows 4 to 6 light the tail [2, 4], [3, 5], [4, 6], and row 6
				// keeps zeros at [0, 6] and [3, 6] among its lit dots.
				case 'Q':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 82 - 'R'

				// The 3 at [3, 4] ends row 4 after [2, 4]. The leg goes on at [3, 5] and [4, 6]
				// with no further markers, so row 6 reads the zeros at columns 1 to 3.
				case 'R':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 83 - 'S'

				// The 3s at [1, 1] and [1, 2] end those rows after [0, j]. Rows 4 and 5 read four
				// zeros before their dot at column 4, and no marker could shorten that.
				case 'S':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 3;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 84 - 'T'

				// Rows 1 to 5 end with a 3 after the stem at column 2, and the 2 at [3, 6] ends
				// the character after the last stem dot, so columns 3 and 4 below the bar are
				// never read.
				case 'T':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 85 - 'U'

				case 'U':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 86 - 'V'

				// The sides light columns 0 and 4 in rows 0 to 4, narrow to [1, 5] and [3, 5], and
				// meet at [2, 6], where the 2 at [3, 6] ends the scan.
				case 'V':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 87 - 'W'

				// The middle stroke lights [2, 3] to [2, 5], so rows 3 to 5 carry no marker. The 2
				// at [4, 6] follows [3, 6] in the last cell.
				case 'W':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 88 - 'X'

				// The 3 at [3, 3] ends row 3 after the crossing dot [2, 3]. Row 6 is lit at [4,
				// 6], the last cell, so no 2 is set.
				case 'X':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 89 - 'Y'

				// From row 3 down, each row ends with a marker after its column 2 dot: a 3 in rows
				// 3 to 5 and a 2 in row 6.
				case 'Y':
					charMatrix[0, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 90 - 'Z'

				// The 3s at [3, 3], [2, 4] and [1, 5] end the diagonal rows after their one dot.
				// Row 6 is lit through the last cell, so no 2 is needed.
				case 'Z':
					charMatrix[0, 0] = 1;
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[4, 0] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[0, 5] = 1;
					charMatrix[1, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 91 - '['

				// Rows 1 to 5 end with a 3 right after [1, j]. Row 0 reads the zero at [4, 0],
				// while row 6 ends with the 2 at [4, 6].
				case '[':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 3;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 3;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 92 - '\'

				case '\\':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 1;
					charMatrix[1, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 3;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 3;
					charMatrix[3, 4] = 1;
					charMatrix[4, 5] = 1;
					// The 2 at the start of row 6 ends the character after the lit dot at [4, 5].
					charMatrix[0, 6] = 2;
					break;
				#endregion

				#region Character: 93 - ']'

				// Rows 1 to 5 light [3, j] with no marker and read the zero at column 4, where '['
				// ends its rows with a 3; both forms draw the same dots.
				case ']':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 94 - '^'

				// The 2 at [0, 3] ends the scan at the first cell of row 3, so the 19 cells after
				// it are never read and rows 3 to 6 stay dimmed.
				case '^':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[1, 1] = 1;
					charMatrix[3, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[0, 3] = 2;
					break;
				#endregion

				#region Character: 95 - '_'

				case '_':
					// Rows 0 to 5 each begin with a 3, so only row 6 is drawn.
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[0, 2] = 3;
					charMatrix[0, 3] = 3;
					charMatrix[0, 4] = 3;
					charMatrix[0, 5] = 3;
					charMatrix[0, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 96 - '`'

				// Each row ends right after its one dot, the last with the 2 at [4, 2], so rows 3
				// to 6 are never scanned.
				case '`':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[3, 2] = 1;
					charMatrix[4, 2] = 2;
					break;
				#endregion

				#region Character: 97 - 'a'

				// The lowercase cases use only 1s, so the scan reads all 35 cells. It draws the
				// same dots that markers would give.
				case 'a':
					charMatrix[1, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 98 - 'b'

				// The stem fills column 0 from row 0 to row 6, and the bowl uses rows 3 to 6. With
				// no markers, the scan reads all 35 cells.
				case 'b':
					charMatrix[0, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[3, 3] = 1;
					break;
				#endregion

				#region Character: 99 - 'c'

				case 'c':
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					break;
				#endregion

				#region Character: 100 - 'd'

				case 'd':
					charMatrix[4, 0] = 1;
					charMatrix[4, 1] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					break;
				#endregion

				#region Character: 101 - 'e'

				case 'e':
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 4] = 1;
					break;
				#endregion

				#region Character: 102 - 'f'

				case 'f':
					charMatrix[4, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					break;
				#endregion

				#region Character: 103 - 'g'

				case 'g':
					charMatrix[4, 3] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 2] = 1;
					break;
				#endregion

				#region Character: 104 - 'h'

				case 'h':
					charMatrix[0, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					break;
				#endregion

				#region Character: 105 - 'i'

				// Row 2 holds no lit dot, which leaves the gap between the dot at [2, 1] and the
				// stem in rows 3 to 6.
				case 'i':
					charMatrix[2, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[2, 1] = 1;
					break;
				#endregion

				#region Character: 106 - 'j'

				// The dot at [3, 1] sits above the stem from [3, 3] to [3, 5], and the hook turns
				// through [2, 6] and [1, 6] to [0, 5].
				case 'j':
					charMatrix[3, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[3, 1] = 1;
					break;
				#endregion

				#region Character: 107 - 'k'

				case 'k':
					charMatrix[0, 0] = 1;
					charMatrix[0, 1] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 2] = 1;
					break;
				#endregion

				#region Character: 108 - 'l'

				case 'l':
					charMatrix[2, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[2, 6] = 1;
					break;
				#endregion

				#region Character: 109 - 'm'

				case 'm':
					charMatrix[0, 6] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 110 - 'n'

				case 'n':
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[1, 4] = 1;
					break;
				#endregion

				#region Character: 111 - 'o'

				case 'o':
					charMatrix[1, 3] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 4] = 1;
					break;
				#endregion

				#region Character: 112 - 'p'

				// The bowl here sits in rows 2 to 4, and the stem in column 0 runs from row 2 down
				// to row 6, so it reaches two rows below the bowl.
				case 'p':
					charMatrix[0, 6] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					break;
				#endregion

				#region Character: 113 - 'q'

				// This mirrors 'p' with the stem in column 3. The bowl occupies rows 2 to 4, the
				// stem goes on through [3, 5] to [3, 6], and [4, 6] is lit as well.
				case 'q':
					charMatrix[0, 3] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					break;
				#endregion

				#region Character: 114 - 'r'

				case 'r':
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[3, 3] = 1;
					break;
				#endregion

				#region Character: 115 - 's'

				case 's':
					charMatrix[2, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[0, 6] = 1;
					break;
				#endregion

				#region Character: 116 - 't'

				// The crossbar fills row 2, and the stem in column 2 runs from row 0 to row 5. Row
				// 6 lights [3, 6] and [4, 6] and leaves [2, 6] dimmed.
				case 't':
					charMatrix[2, 0] = 1;
					charMatrix[2, 1] = 1;
					charMatrix[2, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 5] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 117 - 'u'

				case 'u':
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[4, 6] = 1;
					break;
				#endregion

				#region Character: 118 - 'v'

				case 'v':
					charMatrix[0, 3] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[4, 4] = 1;
					break;
				#endregion

				#region Character: 119 - 'w'

				case 'w':
					charMatrix[0, 3] = 1;
					charMatrix[0, 4] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[0, 5] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[2, 5] = 1;
					break;
				#endregion

				#region Character: 120 - 'x'

				case 'x':
					charMatrix[0, 6] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 3] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 2] = 1;
					break;
				#endregion

				#region Character: 121 - 'y'

				case 'y':
					charMatrix[3, 4] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[4, 2] = 1;
					charMatrix[4, 4] = 1;
					charMatrix[4, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[0, 3] = 1;
					charMatrix[1, 4] = 1;
					break;
				#endregion

				#region Character: 122 - 'z'

				case 'z':
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[0, 2] = 1;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[2, 4] = 1;
					charMatrix[1, 5] = 1;
					charMatrix[4, 6] = 1;
					charMatrix[0, 6] = 1;
					charMatrix[4, 2] = 1;
					break;
				#endregion

				#region Character: 123 - '{'

				// Row 3 lights [0, 3], and its 3 at [1, 3] skips the three cells after it. Rows 1,
				// 2, 4 and 5 end with a 3 after column 1.
				case '{':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 1;
					charMatrix[1, 1] = 1;
					charMatrix[2, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[1, 3] = 3;
					charMatrix[1, 4] = 1;
					charMatrix[2, 4] = 3;
					charMatrix[1, 5] = 1;
					charMatrix[2, 5] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 1;
					charMatrix[4, 6] = 2;
					break;
				#endregion

				#region Character: 124 - '|'

				case '|':
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[2, 1] = 1;
					charMatrix[3, 1] = 3;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					// The 3 in column 0 leaves row 3 empty, which gives the bar its gap between
					// rows 2 and 4.
					charMatrix[0, 3] = 3;
					charMatrix[2, 4] = 1;
					charMatrix[3, 4] = 3;
					charMatrix[2, 5] = 1;
					charMatrix[3, 5] = 3;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 125 - '}'

				// The dot at [4, 3] is the only one in row 3 and is read after four zeros. Rows 1,
				// 2, 4 and 5 light [3, j] and read the zero at column 4.
				case '}':
					charMatrix[1, 0] = 1;
					charMatrix[2, 0] = 1;
					charMatrix[3, 0] = 3;
					charMatrix[3, 1] = 1;
					charMatrix[3, 2] = 1;
					charMatrix[4, 3] = 1;
					charMatrix[3, 4] = 1;
					charMatrix[3, 5] = 1;
					charMatrix[1, 6] = 1;
					charMatrix[2, 6] = 1;
					charMatrix[3, 6] = 2;
					break;
				#endregion

				#region Character: 126 - '~'

				case '~':
					charMatrix[0, 0] = 3;
					charMatrix[0, 1] = 3;
					charMatrix[1, 2] = 1;
					charMatrix[2, 2] = 1;
					charMatrix[3, 2] = 3;
					charMatrix[0, 3] = 1;
					charMatrix[3, 3] = 1;
					charMatrix[4, 3] = 1;
					// The 2 at the start of row 4 ends the character; rows 4 to 6 are blank.
					charMatrix[0, 4] = 2;
					break;
				#endregion
			}

			#endregion

			// The dimmed pass covers all 35 cells whatever the character, so every cell has a
			// dimmed dot beneath it. It runs before PushOpacity, so DimmedBrush is drawn at full
			// opacity. When LedOpacity is below 1, the dimmed dot shows through each lit dot drawn
			// on top of it.
			for (int i = 0; i < 5; i++)
				for (int j = 0; j < 7; j++)
					DrawDot(drawingContext, layoutRect, DimmedBrush, i, j, dotMatrixShapeType);

			// LedOpacity applies only to the lit dots drawn between here and the matching Pop.
			drawingContext.PushOpacity(LedOpacity);
			// The breaks in the lit pass leave only the loops, so every way the scan stops still
			// runs into the finally and pops exactly once.
			try {
				// The flag is local, so a 2 from an earlier character never carries into this
				// call. It is the only way the column loop can end the row loop.
				bool endOfChar = false;
				// Rows are scanned in the outer loop and columns in the inner loop, left to right.
				// A 3 therefore affects only the cells to its right in the same row, and a 2 also
				// affects every later row. The glyph table depends on this order. A 3 placed left
				// of a 1 in the same row, or a 2 placed before any 1, hides that dot. For example,
				// in '!' a 2 at [1, 6] instead of [3, 6] would stop the scan before the dot at [2,
				// 6] is drawn.
				for (int j = 0; j < 7; j++) {
					// This check runs before each row's column loop, so no row after the one
					// holding a 2 is started. Without it a 2 would act like a 3, and later rows
					// would still be drawn.
					if (endOfChar)
						break;
					// Columns run 0 to 4 within one row j, which is the first index of charMatrix.
					// Each DrawDot call therefore gets the same column and row as in the dimmed
					// pass, and each lit dot lands exactly on its dimmed dot.
					for (int i = 0; i < 5; i++) {
						// Marker cells are never painted in this pass; they keep the dimmed dot
						// from the first pass. A 0, or any value other than 1, 2 and 3, matches no
						// branch, so the cell stays dimmed and the scan moves on.
						if (charMatrix[i, j] == 1)
							DrawDot(drawingContext, layoutRect, Foreground, i, j, dotMatrixShapeType);
						else if (charMatrix[i, j] == 3)
							break;
						else if (charMatrix[i, j] == 2) {
							// The break below leaves only the column loop. This flag carries the
							// stop to the row loop, which checks it before starting the next row,
							// so the rest of this row and all later rows are skipped.
							endOfChar = true;
							break;
						}
					}
				}
			}
			finally {
				// Pop in finally keeps the PushOpacity matched even if a DrawDot call throws, so
				// the reduced opacity does not carry over to later instructions in the same
				// drawing context.
				drawingContext.Pop();
			}
		}
	}
}
