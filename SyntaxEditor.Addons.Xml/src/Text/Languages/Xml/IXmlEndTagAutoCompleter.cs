using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Provides the capability to automatically complete XML end tags.
	/// </summary>
	public interface IXmlEndTagAutoCompleter {

		/// <summary>
		/// Called when auto-completion is being attempted.
		/// </summary>
		void AutoComplete(IEditorView view);
	}
}
