/*
 * Moves a caret position by characters or by view lines for an editor view. Character moves walk
 * the current snapshot one step per unit of delta, using Helper so that a surrogate pair or a
 * collapsed range counts as one step; they may cross line ends or go into virtual space past a
 * line end. Line moves go through the view's view lines and either keep the character index or aim
 * at a horizontal pixel location, usually the selection's preferred one.
 */
using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Finds positions of an editor view by characters and by view lines.
	/// </summary>
	internal class EditorViewPositionFinder : IEditorViewPositionFinder {

		private IEditorView view;

		/// <summary>Initializes the finder of a view.</summary>
		public EditorViewPositionFinder(IEditorView view) {
			this.view = view;
		}

		/// <summary>
		/// Each loop pass uses up one unit of delta, and a break at a document edge returns the
		/// last position reached. Example: at (2, 5) on a 5-character line, with delta 1,
		/// canMoveToOtherLines true and a following line, the result is (3, 0).
		/// </summary>
		public TextPosition GetPositionForCharacterDelta(TextPosition position, int delta, bool canMoveToOtherLines, bool allowVirtualSpace) {
			ITextSnapshot snapshot = view.CurrentSnapshot;
			// The editor-wide setting turns virtual space on even when the caller passes false.
			allowVirtualSpace = allowVirtualSpace || view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled;
			while (delta != 0) {
				int lineLength = snapshot.Lines[position.Line].Length;
				// Moving right past the line end stays on the line in virtual space when lines may
				// not be crossed. Otherwise it goes to the start of the next line, and on the last
				// line it uses virtual space only if that is allowed.
				if (delta > 0) {
					if (position.Character < lineLength) {
						// Step over a whole character (a surrogate pair or a collapsed range)
						int offset = snapshot.PositionToOffset(position);
						// The helper is told not to skip collapsed ranges, but it still jumps to
						// the end of a collapsed range that starts exactly at this offset.
						position = snapshot.OffsetToPosition(Helper.GetCharacterOffsetToRight(view, new TextSnapshotOffset(snapshot, offset), false));
					}
					else if (allowVirtualSpace && !canMoveToOtherLines)
						position = new TextPosition(position.Line, position.Character + 1);
					else if (canMoveToOtherLines && (position.Line + 1 < snapshot.Lines.Count))
						position = new TextPosition(position.Line + 1, 0);
					else if (allowVirtualSpace)
						position = new TextPosition(position.Line, position.Character + 1);
					else
						break;
					delta--;
				}
				else {
					// Moving left out of virtual space removes one column per step until the caret
					// is back on the text.
					if (position.Character > lineLength)
						position = new TextPosition(position.Line, position.Character - 1);
					else if (position.Character > 0) {
						int offset = snapshot.PositionToOffset(position);
						// offset - 1 is the code unit just before the caret. The helper moves it
						// back to the start of a surrogate pair and out of a collapsed range, so
						// one step can cover several code units.
						position = snapshot.OffsetToPosition(Helper.GetCharacterOffsetToLeft(view, new TextSnapshotOffset(snapshot, offset - 1), true));
					}
					else if (canMoveToOtherLines && (position.Line > 0))
						position = new TextPosition(position.Line - 1, snapshot.Lines[position.Line - 1].Length);
					else
						break;
					delta++;
				}
			}
			return position;
		}

		public TextPosition GetPositionForLineDelta(TextPosition position, int delta, bool usePreferredHorizontalLocation, bool allowVirtualSpace) {
			IEditorViewLine line = view.GetViewLine(position);
			if (line == null)
				return position;
			// If usePreferredHorizontalLocation is set and the caret is the selection end, the
			// remembered x is used so a run of up or down moves holds its column across short
			// lines. Otherwise x is the left edge of the caret's character.
			double x = (usePreferredHorizontalLocation && (position == view.Selection.EndPosition) ? view.Selection.PreferredHorizontalLocation : line.GetCharacterBounds(position).Left);
			// A null target (no line that far away) leaves the position unchanged.
			IEditorViewLine target = view.GetViewLine(line, delta);
			if (target == null)
				return position;
			if (!usePreferredHorizontalLocation) {
				// Keep the character index within the line
				int characterIndex = Math.Min(line.PositionToCharacterIndex(position), target.CharacterCount);
				// Example: moving from character 12 to a target line with 8 characters gives index
				// 8, the end of that line.
				return target.CharacterIndexToPosition(characterIndex);
			}
			return target.LocationToPosition(x, LocationToPositionAlgorithm.BestFit, allowVirtualSpace || view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled);
		}

		public TextPosition GetPositionForLineEnd(TextPosition position) {
			IEditorViewLine line = view.GetViewLine(position);
			// A position with no view line is returned unchanged.
			return (line != null ? line.EndPosition : position);
		}
	}
}
