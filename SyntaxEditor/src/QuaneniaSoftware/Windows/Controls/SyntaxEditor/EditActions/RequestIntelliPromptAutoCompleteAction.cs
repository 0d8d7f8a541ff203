using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Provides an action that attempts to activate an IntelliPrompt auto-complete session.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	public class RequestIntelliPromptAutoCompleteAction : EditActionBase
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

      var language = view.SyntaxEditor.Document.Language;
      if (language == null) return false;

      var completionProviders = view.SyntaxEditor.GetIntelliPromptProviders<ICompletionProvider>(false);
      if (completionProviders == null) return false;

      return (completionProviders.Count > 0);
    }

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> object.</param>
		public override void Execute(IEditorView view)
		{
		  if (view == null) throw new ArgumentNullException(@"view");

			// Make sure a language exists
			var language = view.SyntaxEditor.Document.Language;
			if (language == null) return;

			view.Activate();

			// Get any ICompletionProviders
			var completionProviders = view.SyntaxEditor.GetIntelliPromptProviders<ICompletionProvider>(true);

			// Loop through the providers
			foreach (ICompletionProvider completionProvider in completionProviders)
			{
				// Activate a session
				if (completionProvider.RequestSession(view, true))
					break;
			}
		}
	}
}
