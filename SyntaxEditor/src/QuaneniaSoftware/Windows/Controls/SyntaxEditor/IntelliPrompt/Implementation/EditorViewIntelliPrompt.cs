using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// The default <see cref="IEditorViewIntelliPrompt"/>: asks the completion providers of the editor's language.
	/// </summary>
	internal class EditorViewIntelliPrompt : IEditorViewIntelliPrompt {

		private IEditorView view;

		/// <summary>Initializes the requests of a view.</summary>
		public EditorViewIntelliPrompt(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			this.view = view;
		}

		public bool RequestCompletionSession() {
			if ((view.SyntaxEditor == null) || (view.SyntaxEditor.Document == null) || (view.SyntaxEditor.Document.Language == null))
				return false;
			foreach (ICompletionProvider completionProvider in view.SyntaxEditor.GetIntelliPromptProviders<ICompletionProvider>(true)) {
				if (completionProvider.RequestSession(view, false))
					return true;
			}
			return false;
		}
	}
}
