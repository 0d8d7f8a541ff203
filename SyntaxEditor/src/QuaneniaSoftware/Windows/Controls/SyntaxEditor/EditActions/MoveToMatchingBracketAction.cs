namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// An action that moves to the selection to the matching paired parenthesis, brace, or bracket.
	/// </summary>
	public class MoveToMatchingBracketAction : EditActionBase
	{
		/// <summary>
		/// Executes the command associated with this <see cref="EditActionBase"/> instance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance to execute the action against.</param>
		public override void Execute(IEditorView view) 
		{
		}
	}
}
