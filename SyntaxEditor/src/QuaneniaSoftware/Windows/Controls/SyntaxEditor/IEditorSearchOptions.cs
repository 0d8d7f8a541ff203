using QuaneniaSoftware.Text.Searching;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Search options of an editor view search.
	/// </summary>
	public interface IEditorSearchOptions : ISearchOptions {

		/// <summary>Gets or sets whether the search is limited to the selection.</summary>
		bool SearchInSelection { get; set; }
	}
}
