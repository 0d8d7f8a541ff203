using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  /// <summary>
	/// Provides an action for the StopOutlining command of the syntax editor.
	/// </summary>
	public class StopOutliningAction : EditActionBase
	{
	  /// <summary>
	  /// Returns a value indicating whether the action can execute.
	  /// </summary>
	  /// <param name="view">An <see cref="IEditorView"/> object.</param>
	  /// <returns>
	  /// <c>true</c> if the action can execute; otherwise <c>false</c>.
	  /// </returns>
	  public override bool CanExecute(IEditorView view)
		{
      if (view == null) throw new ArgumentNullException(@"view");

			var document = view.SyntaxEditor.Document;
			if (document == null) return false;
			if (document.OutliningManager == null) return false;
			if (document.OutliningManager.ActiveMode == OutliningMode.Manual) return false;

			var outliningMode = document.OutliningMode;
			switch (outliningMode)
			{
				case OutliningMode.None:
					return false;
				case OutliningMode.Manual:
					return false;
			}

			return true;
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

			outliningManager.ActiveMode = OutliningMode.Manual;
		}
	}
}
