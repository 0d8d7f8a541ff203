using System;
using System.ComponentModel.Design;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Deletes the word to the left of the caret.
	/// </summary>
	public class BackspaceToPreviousWordAction : EditActionBase {

		/// <summary>
		/// Executes the action on the specified object.
		/// </summary>
		/// <param name="view">The view.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			TextRange normalizedSelectionTextRange = view.Selection.TextRange.NormalizedTextRange;
			if (normalizedSelectionTextRange.Length == 0) {
				if (view.Selection.IsZeroLength) {
					if (!view.IsVirtualLine(view.Selection.EndPosition.Line)) {
						if (normalizedSelectionTextRange.EndOffset == 0) return;		// Beginning of document

						// Determine what the previous word boundary's character offset should be
						int previousWordBoundaryOffset = view.FindPreviousWordStart();

						// Adjust the calculated boundary's text-element offset to the nearest character offset
						int previousWordBoundaryCharacterOffset = Helper.GetCharacterOffsetToRight(view, new TextSnapshotOffset(view.CurrentSnapshot, previousWordBoundaryOffset), false);

						if (previousWordBoundaryCharacterOffset >= normalizedSelectionTextRange.EndOffset)
							previousWordBoundaryCharacterOffset = Math.Min(normalizedSelectionTextRange.EndOffset, Helper.GetCharacterOffsetToRight(view, new TextSnapshotOffset(view.CurrentSnapshot, previousWordBoundaryOffset), true));

						IEditorDocument document = view.SyntaxEditor.Document;
						document.DeleteText(TextChangeTypes.Delete, previousWordBoundaryCharacterOffset, normalizedSelectionTextRange.EndOffset - previousWordBoundaryCharacterOffset, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
					}
					else {
						view.Selection.StartPosition = new TextPosition(view.Selection.EndPosition.Line, 0);
					}
				}
				else {
					view.Selection.StartPosition = view.Selection.FirstPosition;
				}
			}
			else {
				view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
		}
	}
}
