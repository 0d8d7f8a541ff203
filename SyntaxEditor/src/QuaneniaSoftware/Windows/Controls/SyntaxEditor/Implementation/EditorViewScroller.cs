/*
 * Moves an editor view's top line and its horizontal offset. Vertical scrolling steps through view
 * lines starting from the current first visible position. ScrollToCaret first brings the caret's
 * line into the fully visible lines, looks that line up again after the vertical change, and then
 * shifts FirstVisibleX so the caret stays a margin away from the edge.
 */
using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Scrolls an editor view.
	/// </summary>
	internal class EditorViewScroller : IEditorViewScroller {

		private IEditorView view;

		/// <summary>Initializes the scroller of a view.</summary>
		public EditorViewScroller(IEditorView view) {
			this.view = view;
		}

		public void ScrollVerticallyByLine(int lineDelta) {
			if (view.CurrentSnapshot == null)
				return;
			IEditorViewLine firstLine = view.GetViewLine(view.FirstVisiblePosition);
			if (firstLine == null)
				return;
			IEditorViewLine target = view.GetViewLine(firstLine, lineDelta);
			if (target != null)
				view.FirstVisiblePosition = target.StartPosition;
		}

		public void ScrollHorizontallyByPixel(double delta) {
			// FirstVisibleX is kept at 0 or more; no right-hand bound is applied here.
			view.FirstVisibleX = Math.Max(0, view.FirstVisibleX + delta);
		}

		public void ScrollToCaret() {
			if (view.CurrentSnapshot == null)
				return;
			TextPosition caret = view.Selection.EndPosition;
			IEditorViewLine caretLine = view.GetViewLine(caret);
			if (caretLine == null)
				return;
			IEditorViewLineCollection lines = view.VisibleViewLines;
			bool isVisible = false;
			// Lines are matched by start offset. The loop runs through every fully visible line
			// even after a match.
			for (int index = 0; index < lines.FullyVisibleCount; index++) {
				if (lines[index].StartOffset == caretLine.StartOffset)
					isVisible = true;
			}
			if (!isVisible) {
				// If there are no lines, or the caret line lies above the view, the caret line
				// goes to the top. Otherwise the caret is below the view and is placed on the last
				// fully visible row.
				if ((lines.Count == 0) || (caretLine.StartOffset < lines[0].StartOffset))
					view.FirstVisiblePosition = caretLine.StartPosition;
				else {
					// Put the caret line at the bottom
					int count = Math.Max(1, lines.FullyVisibleCount);
					// Example: with 20 fully visible lines, the new top is 19 view lines above the
					// caret line. If that walk returns null, the caret line itself becomes the
					// top.
					IEditorViewLine top = view.GetViewLine(caretLine, -(count - 1));
					view.FirstVisiblePosition = (top ?? caretLine).StartPosition;
				}
			}
			// The caret line is looked up again because FirstVisiblePosition may just have
			// changed.
			caretLine = view.GetViewLine(caret);
			if (caretLine == null)
				return;
			double x = caretLine.GetCharacterBounds(caret).Left;
			double width = view.TextAreaViewportBounds.Width;
			// The margin is the smaller of a quarter of the viewport width and four character
			// widths. For example, a width of 400 and a character width of 8 give 32.
			double margin = Math.Min(width / 4, view.SyntaxEditor.CharacterWidth * 4);
			// Scrolling left leaves the margin to the left of the caret. Scrolling right starts
			// once the caret is within one character width of the right edge, and it leaves the
			// margin between the caret and that edge.
			if (x < view.FirstVisibleX)
				view.FirstVisibleX = Math.Max(0, x - margin);
			else if (x > view.FirstVisibleX + width - view.SyntaxEditor.CharacterWidth)
				view.FirstVisibleX = x - width + margin;
		}
	}
}
