using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

/// <summary>
/// Represents a collection of <see cref="ICompletionItemMatcher"/> objects.
/// </summary>
internal class CompletionItemMatcherCollection : KeyedObservableCollection<ICompletionItemMatcher>, ICompletionItemMatcherCollection
{
	/// <summary>
	/// Initializes a new instance of the <see cref="CompletionItemMatcherCollection"/> class.
	/// </summary>
	public CompletionItemMatcherCollection() : base()
	{
	}
}
