namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that deletes the current selection or the next character in the buffer.
	/// </summary>
	public class DeleteAction : EditActionBase
	{
		/// <summary>
		/// Executes the command associated with this <see cref="EditActionBase"/> instance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance to execute the action against.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) 
		{
			if (view == null)
				throw new ArgumentNullException("view");

			TextRange normalizedSelectedRange = view.Selection.TextRange.NormalizedTextRange;

			if (normalizedSelectedRange.Length == 0)
			{
				if (view.Selection.IsZeroLength)
				{
					// Quit when at the end of the snapshot
					if (normalizedSelectedRange.EndOffset >= view.CurrentSnapshot.Length)
						return;

					// Get the fill string that may be necessary if virtual space is enabled
					string fillString = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);
					
					int deleteLength = 1;

					if (String.IsNullOrEmpty(fillString))
					{
						// Determine the length of the actual text to delete by computing the offset of the virtual character after the delete range
						deleteLength = Math.Max(1, Helper.GetVirtualCharacterOffsetsAfter(view, new TextSnapshotOffset(view.CurrentSnapshot, normalizedSelectedRange.EndOffset), false) - normalizedSelectedRange.EndOffset);
					}

					// Delete (and fill if virtual space is being used) the character after the selection
					view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Delete, normalizedSelectedRange.EndOffset, deleteLength, fillString, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
				else
				{
					// The selection only spans virtual space so collapse it
					view.Selection.StartPosition = view.Selection.FirstPosition;
				}
			}
			else
				view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
		}
	}
}
