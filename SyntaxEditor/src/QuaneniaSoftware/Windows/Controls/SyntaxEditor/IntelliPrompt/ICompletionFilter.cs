using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Decides which items of a completion session a completion list shows.
	/// </summary>
	public interface ICompletionFilter : IKeyedObject {

		/// <summary>Returns whether an item passes the filter.</summary>
		bool Filter(ICompletionSession session, ICompletionItem item);

		/// <summary>Gets or sets whether the filter is applied.</summary>
		bool IsActive { get; set; }
	}
}
