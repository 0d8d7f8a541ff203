using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// A language service that opens quick info sessions.
	/// </summary>
	public interface IQuickInfoProvider : IOrderable {

		/// <summary>Returns the context the quick info of an offset is about, or <see langword="null"/>.</summary>
		object GetContext(IEditorView view, int offset);

		/// <summary>Opens a session for a context; returns whether it opened one.</summary>
		bool RequestSession(IEditorView view, object context, bool canTrackMouse);
	}
}
