namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

  /// <summary>
	/// Provides an action for the FormatSelection command of the syntax editor.
	/// </summary>
	public class FormatSelectionAction : EditActionBase
	{
		/// <summary>
		/// Returns a value indicating whether the action can execute.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> object.</param>
		/// <returns>
		/// <b>true</b> if the action can execute; otherwise <b>false</b>.
		/// </returns>
		public override bool CanExecute(IEditorView view)
		{
			if (view == null) throw new ArgumentNullException(@"view");

			var document = view.SyntaxEditor.Document;
			if (document == null) return false;

			var language = document.Language;
			if (language == null) return false;

			return (language.GetTextFormatter() != null);
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> object.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null) throw new ArgumentNullException(@"view");

			var document = view.SyntaxEditor.Document;
			if (document == null) return;

			var language = document.Language;
			if (language == null) return;

			var textFormatter = language.GetTextFormatter();
			if (textFormatter == null) return;

			try
			{
				view.SyntaxEditor.BeginDeferRecalc();
				var viewSelectionState = view.Selection.CaptureState();
				textFormatter.Format(new TextSnapshotRange(view.CurrentSnapshot, view.Selection.TextRange));
				viewSelectionState.Restore();
			}
			finally
			{
				view.SyntaxEditor.EndDeferRecalc();
			}
		}
	}
}
