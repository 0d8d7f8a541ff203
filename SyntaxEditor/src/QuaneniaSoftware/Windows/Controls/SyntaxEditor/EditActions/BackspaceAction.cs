using System;
using System.ComponentModel.Design;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Deletes the character to the left of the caret.
	/// </summary>
	public class BackspaceAction : EditActionBase {
	
		/// <summary>
		/// Executes the action on the specified object.
		/// </summary>
		/// <param name="view">The view.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Check if not empty virtual space
			TextRange normalizedSelectionTextRange = view.Selection.TextRange.NormalizedTextRange;
			if (normalizedSelectionTextRange.Length == 0) {
				if (!view.Selection.IsZeroLength) {
					view.Selection.StartPosition = view.Selection.FirstPosition;
					return;
				}

				if (normalizedSelectionTextRange.EndOffset == 0) return;		// Beginning of document
				string virtualString = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);
				if (!string.IsNullOrEmpty(virtualString)) {					// In virtual space, move back within it
					TextPosition endPosition = view.Selection.EndPosition;
					int moveLength = (virtualString.EndsWith("\t", StringComparison.OrdinalIgnoreCase) ? view.SyntaxEditor.Document.TabSize : 1);
					view.Selection.StartPosition = new TextPosition(endPosition.Line, Math.Max(0, endPosition.Character - moveLength));
					return;
				}
				
				// Backspace one character...also considering "character" could be multiple code units (UTF-16 surrogate pair)
				int deleteLength = Math.Max(1, normalizedSelectionTextRange.EndOffset - Helper.GetCharacterOffsetToLeft(view, new TextSnapshotOffset(view.CurrentSnapshot, normalizedSelectionTextRange.EndOffset - 1), true));
				view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Backspace, normalizedSelectionTextRange.EndOffset - deleteLength, deleteLength, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });

			} else {
				view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
		}
	}
}
