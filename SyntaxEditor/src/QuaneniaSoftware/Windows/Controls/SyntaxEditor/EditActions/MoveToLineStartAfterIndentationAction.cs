namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that moves the selection to the current line's start, after the line's indentation.
	/// </summary>
	public class MoveToLineStartAfterIndentationAction : EditActionBase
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

			IEditorViewLine line = view.GetViewLine(view.Selection.EndPosition);

			// If the line is a virtual line, move to the start of the line instead
			if (line.IsVirtualLine)
				view.Selection.StartPosition = line.StartPosition;
			else
				view.Selection.StartOffset = line.FirstNonWhitespaceOffset;
		}
	}
}
