namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that moves the selection to the previous line's start, after the line's indentation.
	/// </summary>
	public class MoveToPreviousLineStartAfterIndentationAction : EditActionBase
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

			IEditorViewLine previousLine = view.GetViewLine(view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -1, false, false));

			// If the line is a virtual line, move to the start of the line instead
			if (previousLine.IsVirtualLine)
				view.Selection.StartPosition = previousLine.StartPosition;
			else
				view.Selection.StartOffset = previousLine.FirstNonWhitespaceOffset;
		}
	}
}
