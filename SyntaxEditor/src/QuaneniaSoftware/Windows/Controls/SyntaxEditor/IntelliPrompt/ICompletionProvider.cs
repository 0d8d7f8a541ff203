using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// A language service that opens completion sessions.
	/// </summary>
	public interface ICompletionProvider : IOrderable {

		/// <summary>Opens a session for a view; an auto-complete request commits at once when a single item matches. Returns whether it opened one.</summary>
		bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
	}
}
