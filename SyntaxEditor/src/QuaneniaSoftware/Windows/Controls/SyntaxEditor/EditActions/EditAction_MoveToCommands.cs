using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Moves the caret to the end of the line.
	/// </summary>
	public class MoveToLineEndAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			{
				IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
				if (viewLine.IsVirtualLine)
					view.Selection.StartPosition = viewLine.StartPosition;
				else 
					view.Selection.StartPosition = view.PositionFinder.GetPositionForLineEnd(view.Selection.EndPosition);
			}

		}

	}

	/// <summary>
	/// Moves the caret to the start of the line.
	/// </summary>
	public class MoveToLineStartAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			{
				IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
                if (viewLine.IsVirtualLine)
                    view.Selection.StartPosition = viewLine.StartPosition;
                else if (view.Selection.EndOffset != viewLine.FirstNonWhitespaceOffset)
                    view.Selection.StartOffset = viewLine.FirstNonWhitespaceOffset;
                else 
                    view.Selection.StartPosition = viewLine.StartPosition;
			}
		}

	}

	/// <summary>
	/// Moves the caret to the previous word.
	/// </summary>
	public class MoveToPreviousWordAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			TextPosition position = view.Selection.EndPosition;
			if (view.IsVirtualLine(position.Line)) {
				if (position.Character <= 0) return;
				view.Selection.StartPosition = new TextPosition(position.Line, position.Character - 1);
			}
			else {
				int endOffset = Helper.GetVisualSnapshotOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, view.FindPreviousWordStart()), true);
				view.Selection.StartOffset = endOffset;
			}
		}
	}

	/// <summary>
	/// Moves the caret to the next word.
	/// </summary>
	public class MoveToNextWordAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			TextPosition position = view.Selection.EndPosition;
			if (view.IsVirtualLine(position.Line)) {
				if (!view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled || position.Character > Int32.MaxValue) return;
				view.Selection.StartPosition = new TextPosition(position.Line, position.Character + 1);
			}
			else {
				int endOffset = Helper.GetVisualSnapshotOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, view.FindNextWordStart()), false);
				view.Selection.StartOffset = endOffset;
			}
		}

	}

	/// <summary>
	/// Moves the caret to the line at the bottom of the visible view.
	/// </summary>
	public class MoveToVisibleBottomAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.VisibleViewLines.FullyVisibleCount > 0) {
                double horizontalLocation = view.Selection.PreferredHorizontalLocation;
                IEditorViewLine viewLine = view.VisibleViewLines[view.VisibleViewLines.FullyVisibleCount - 1];
				TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
				view.Selection.SelectRange(new TextPositionRange(newPosition), view.Selection.Mode, false);
			}
		}
	}

	/// <summary>
	/// Moves the caret to the line at the top of the visible view.
	/// </summary>
	public class MoveToVisibleTopAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.VisibleViewLines.FullyVisibleCount > 0) {
                double horizontalLocation = view.Selection.PreferredHorizontalLocation;
                IEditorViewLine viewLine = view.VisibleViewLines[0];
				TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
				view.Selection.SelectRange(new TextPositionRange(newPosition), view.Selection.Mode, false);
			}
		}

	}

}
