namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The IntelliPrompt requests of one editor view.
	/// </summary>
	public interface IEditorViewIntelliPrompt {

		/// <summary>Asks the language's completion providers for a session on the view; returns whether one opened.</summary>
		bool RequestCompletionSession();
	}
}
