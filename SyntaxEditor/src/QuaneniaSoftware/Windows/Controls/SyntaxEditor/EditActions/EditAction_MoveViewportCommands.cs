using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Moves the view to the start of the document.
	/// </summary>
	public class MoveToDocumentStartAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.Selection.StartOffset = 0;
		}

	}

	/// <summary>
	/// Moves the view to the end of the document.
	/// </summary>
	public class MoveToDocumentEndAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.Selection.StartOffset = view.CurrentSnapshot.Length;
		}

	}

    /// <summary>
    /// Moves the view up one page and the selection to the corresponding position.
    /// </summary>
    public class MovePageUpAction : EditActionBase {

        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            TextPosition firstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(view.FirstVisiblePosition, -view.VisibleViewLines.FullyVisibleCount, true, false);
            view.FirstVisiblePosition = firstVisiblePosition;

            TextPosition endPosition = view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -view.VisibleViewLines.FullyVisibleCount, true, false);
            view.Selection.SelectRange(new TextPositionRange(endPosition), view.Selection.Mode, false);
        }

    }

    /// <summary>
    /// Moves the view down one page and the selection to the corresponding position.
    /// </summary>
    public class MovePageDownAction : EditActionBase {

        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            TextPosition firstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(view.FirstVisiblePosition, view.VisibleViewLines.FullyVisibleCount, true, false);
            view.FirstVisiblePosition = firstVisiblePosition;

            TextPosition endPosition = view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, view.VisibleViewLines.FullyVisibleCount, true, false);
            view.Selection.SelectRange(new TextPositionRange(endPosition), view.Selection.Mode, false);
        }

    }

    /// <summary>
    /// Moves the caret to the previous line.
    /// </summary>
    public class MoveUpAction : EditActionBase {

        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            view.Selection.SelectRange(new TextPositionRange(view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -1, true, false)), view.Selection.Mode, false);
        }

    }

    /// <summary>
    /// Moves the caret to the next character.
    /// </summary>
    public class MoveRightAction : EditActionBase {

        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            if (!view.Selection.IsZeroLength)
                view.Selection.CollapseRight();
            else
                view.Selection.StartPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, 1, view.SyntaxEditor.CanMoveCaretToNextLineAtLineEnd, false);
        }

    }

    /// <summary>
    /// Moves the caret to the previous character.
    /// </summary>
    public class MoveLeftAction : EditActionBase {

        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            
            if (!view.Selection.IsZeroLength)
                view.Selection.CollapseLeft();
            else
				view.Selection.StartPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, -1, view.SyntaxEditor.CanMoveCaretToPreviousLineAtLineStart, false);
        }

    }

	/// <summary>
	/// Moves the caret to the next line.
	/// </summary>
	public class MoveDownAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.Selection.SelectRange(new TextPositionRange(view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, 1, true, false)), view.Selection.Mode, false);
		}

	}

	/// <summary>
	/// Scrolls to the start of the document.
	/// </summary>
	public class ScrollToDocumentStartAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.FirstVisiblePosition = new TextPosition(0, 0);
		}

	}


	/// <summary>
	/// Scrolls to the end of the document.
	/// </summary>
	public class ScrollToDocumentEndAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

            if (view.VisibleViewLines.FullyVisibleCount > 0) {
                IEditorViewLine viewLine = view.GetViewLine(view.CurrentSnapshot.Length);
                view.FirstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(viewLine.StartPosition, -(view.VisibleViewLines.FullyVisibleCount - 1), true, false);
            }
		}

	}

	/// <summary>
	/// Scrolls down a page.
	/// </summary>
	public class ScrollPageDownAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

            if (view.VisibleViewLines.FullyVisibleCount > 0) {
                view.FirstVisiblePosition = view.GetViewLine(view.VisibleViewLines[0], view.VisibleViewLines.FullyVisibleCount - 1).StartPosition;
            }
		}

	}

	/// <summary>
	/// Scrolls up a page.
	/// </summary>
	public class ScrollPageUpAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

            if (view.VisibleViewLines.FullyVisibleCount > 0) {
                view.FirstVisiblePosition = view.GetViewLine(view.VisibleViewLines[0], -(view.VisibleViewLines.FullyVisibleCount - 1)).StartPosition;
            }
		}

	}

	/// <summary>
	/// Scrolls the caret line to the vertical middle of the viewport.
	/// </summary>
	public class ScrollLineToVisibleMiddleAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
            view.FirstVisiblePosition = view.GetViewLine(viewLine, Math.Min(0, -(view.VisibleViewLines.FullyVisibleCount / 2))).StartPosition;
		}

	}

	/// <summary>
	/// Scrolls the caret line to the vertical top of the viewport.
	/// </summary>
	public class ScrollLineToVisibleTopAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
			view.FirstVisiblePosition = viewLine.StartPosition;
		}

	}

	/// <summary>
	/// Scrolls the caret line to the vertical bottom of the viewport.
	/// </summary>
	public class ScrollLineToVisibleBottomAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
			view.FirstVisiblePosition = view.GetViewLine(viewLine, Math.Min(0, -(view.VisibleViewLines.FullyVisibleCount - 1))).StartPosition;
		}

	}

	/// <summary>
	/// Scrolls the viewport left.
	/// </summary>
	public class ScrollLeftAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

            view.FirstVisibleX -= (int)Math.Round(view.SyntaxEditor.CharacterWidth);
		}

	}

	/// <summary>
	/// Scrolls the viewport right.
	/// </summary>
	public class ScrollRightAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

            view.FirstVisibleX += (int)Math.Round(view.SyntaxEditor.CharacterWidth);
		}

	}

	/// <summary>
	/// Scrolls the viewport up.
	/// </summary>
	public class ScrollUpAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.Scroller.ScrollVerticallyByLine(-1);

			if (view.VisibleViewLines.FullyVisibleCount > 0) {
				// Maintain expected position within selection range as view actions are for visuals only
                IEditorViewLine viewLine = view.VisibleViewLines[view.VisibleViewLines.FullyVisibleCount - 1];
				if (view.Selection.EndPosition > viewLine.EndPosition) {
                    double horizontalLocation = view.Selection.PreferredHorizontalLocation;
					TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
					view.Selection.SelectRange(new TextPositionRange(newPosition), view.Selection.Mode, false);
				}
			}
		}

	}

	/// <summary>
	/// Scrolls the viewport down.
	/// </summary>
	public class ScrollDownAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			view.Scroller.ScrollVerticallyByLine(1);

			// Maintain expected position within selection range as view actions are for visuals only
			if ((view.Selection.EndPosition < view.FirstVisiblePosition) && (view.VisibleViewLines.Count > 0)) {
                IEditorViewLine viewLine = view.VisibleViewLines[0];
                double horizontalLocation = view.Selection.PreferredHorizontalLocation;
				TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
				view.Selection.SelectRange(new TextPositionRange(newPosition), view.Selection.Mode, false);
			}
		}

	}

}
