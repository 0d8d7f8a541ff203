namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that deletes the selected lines.
	/// </summary>
	public class DeleteLineAction : EditActionBase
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
			
			// Determine selection range
			int startOffset = view.GetViewLine(view.Selection.FirstPosition).StartOffset;
			int endOffset = view.GetViewLine(view.Selection.LastPosition).EndOffset;

			TextPosition lastPosition = view.Selection.LastPosition;
			int beyondLineAdjust = ((lastPosition.Line < view.CurrentSnapshot.Lines.Count - 1) ? 1 : 0);
			TextRange textRange = new TextRange(startOffset, endOffset + beyondLineAdjust);

			// Ensure that at least one line is selected
			if (!textRange.IsZeroLength)
			{
				// Delete the text for the lines
				view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Delete, textRange.StartOffset, textRange.Length, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
		}
	}
}
