using QuaneniaSoftware.Text.Searching;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Finds and replaces text in the document of an <see cref="IEditorView"/>, starting at its selection.
	/// </summary>
	public interface IEditorViewSearcher {

		/// <summary>Finds and selects the next match.</summary>
		ISearchResultSet FindNext(IEditorSearchOptions options);

		/// <summary>Replaces the selected match, if any, and finds the next one.</summary>
		ISearchResultSet ReplaceNext(IEditorSearchOptions options);

		/// <summary>Replaces every match.</summary>
		ISearchResultSet ReplaceAll(IEditorSearchOptions options);
	}
}
