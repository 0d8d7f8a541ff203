using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Inserts a tab or indents the text at the caret.
	/// </summary>
	/// <remarks>This action only indents in a multiline selection.</remarks>
	public class InsertTabStopOrIndentAction : IndentAction
	{
		/// <summary>
		/// Executes the action on a view.
		/// </summary>
		/// <param name="view">The view on which to execute the action.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			// Determine if lines of text should be indented
			if (view.Selection.PositionRange.Lines == 1)
			{
				// Indent selection only
				string indentString = GetIndentText(view, view.Selection.FirstOffset);
				view.ReplaceSelectedText(TextChangeTypes.Typing, indentString, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
			else
			{
				// Indent lines of text
				base.Execute(view);
			}
		}
	}
}
