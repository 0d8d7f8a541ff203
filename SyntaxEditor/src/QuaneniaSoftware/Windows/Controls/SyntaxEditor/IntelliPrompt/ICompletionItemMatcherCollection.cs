using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The item matchers of a completion session, in the order they are asked.
	/// </summary>
	public interface ICompletionItemMatcherCollection : IKeyedObservableCollection<ICompletionItemMatcher> {}
}
