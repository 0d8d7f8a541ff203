namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

  /// <summary>
	/// Provides an action for the CollapseToDefinitions command of the syntax editor.
	/// </summary>
	public class CollapseToDefinitionsAction : EditActionBase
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
			if (document.OutliningManager == null) return false;
			if (document.OutliningManager.ActiveMode == OutliningMode.None) return false;

			var language = document.Language;
			if (language == null) return false;

			return (language.GetService<IOutliner>() != null);
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> object.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null) throw new ArgumentNullException(@"view");

			var outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null) return;

			if (outliningManager.ActiveMode != OutliningMode.Automatic) outliningManager.ActiveMode = OutliningMode.Automatic;
			outliningManager.CollapseToDefinitions();
		}
	}
}
