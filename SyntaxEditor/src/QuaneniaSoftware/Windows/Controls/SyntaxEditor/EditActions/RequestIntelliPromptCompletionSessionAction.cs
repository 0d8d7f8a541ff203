using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Requests an IntelliPrompt completion session.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	public class RequestIntelliPromptCompletionSessionAction : EditActionBase {

		/// <summary>
		/// Gets a value indicating whether the current state of the object allows the <see cref="EditActionBase"/> to be performed.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>
		/// 	<see langword="true"/> if the <see cref="EditActionBase"/> may be performed on the object; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			ISyntaxLanguage language = view.SyntaxEditor.Document.Language;
			if (language != null) {
				IList<ICompletionProvider> completionProviders = view.SyntaxEditor.GetIntelliPromptProviders<ICompletionProvider>(false);
				if (completionProviders != null) return (completionProviders.Count > 0);
			}

			// Can't possibly provide completion
			return false;
		}

		/// <summary>
		/// Executes the action on the specified object.
		/// </summary>
		/// <param name="view">The view.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			if (view.SyntaxEditor.Document.Language != null) {
				view.Activate();

				// Provide completion
				IList<ICompletionProvider> completionProviders = view.SyntaxEditor.GetIntelliPromptProviders<ICompletionProvider>(true);
				foreach (ICompletionProvider completionProvider in completionProviders) {
					if (completionProvider.RequestSession(view, false)) return;
				}
			}
		}
	}
}
