using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Collapses the selection.
	/// </summary>
	public class CollapseSelectionAction : EditActionBase {

		/// <summary>
		/// Returns whether the action can currently execute.
		/// </summary>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			return !view.Selection.IsZeroLength;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			bool collapseRight = view.Selection.IsNormalized;
			if (view.SyntaxEditor.SelectionCollapsesToAnchor)
				collapseRight = !collapseRight;

			if (collapseRight)
				view.Selection.CollapseRight();
			else
				view.Selection.CollapseLeft();
		}

	}

	/// <summary>
	/// Contracts the selection within a code block.
	/// </summary>
	public class CodeBlockSelectionContractAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
		}

	}

	/// <summary>
	/// Extends the selection within a code block.
	/// </summary>
	public class CodeBlockSelectionExtendAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
		}

	}

	/// <summary>
	/// Extends the selection down a line.
	/// </summary>
	public class SelectBlockDownAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block)) {
				TextPosition endPosition = view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, 1, true, true);
				view.Selection.SelectRange(new TextPositionRange(view.Selection.StartPosition, endPosition), SelectionModes.Block, false);
			}
		}

	}

	/// <summary>
	/// Extends the selection left a character.
	/// </summary>
	public class SelectBlockLeftAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block)) {
				TextPosition endPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, -1, false, true);
				view.Selection.SelectRange(new TextPositionRange(view.Selection.StartPosition, endPosition), SelectionModes.Block, true);
			}
		}

	}

	/// <summary>
	/// Extends the selection right a character.
	/// </summary>
	public class SelectBlockRightAction : EditActionBase {

		/// <summary>
		/// Executes the action.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block)) {
				TextPosition endPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, 1, false, true);
				view.Selection.SelectRange(new TextPositionRange(view.Selection.StartPosition, endPosition), SelectionModes.Block, true);
			}
		}

	}

}
