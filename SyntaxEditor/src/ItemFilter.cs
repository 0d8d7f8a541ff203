using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

/// <summary>
/// Represents a filter that checks items against the item matchers of the session.
/// </summary>
internal class ItemFilter : ICompletionFilter
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ItemFilter"/> class.
	/// </summary>
	public ItemFilter()
	{
		this.IsActive = true;
	}

	/// <summary>
	/// Filters the item as necessary.
	/// </summary>
	/// <param name="session">The <see cref="ICompletionSession"/> providing context for the completion.</param>
	/// <param name="item">The <see cref="ICompletionItem"/> that is filtering candidates.</param>
	/// <returns>
	/// <see langword="true"/> if the item pass the filter; otherwise, <see langword="false"/>.
	/// </returns>
	public bool Filter(ICompletionSession session, ICompletionItem item)
	{
		// Return false if we weren't passed a valid session
		if (session == null)
			return false;

		// Return false if we weren't passed a valid item
		if (item == null)
			return false;

		// Get the typed text
		string typedText = session.TypedText;

		// Return false if there is no typed text
		if (string.IsNullOrEmpty(typedText))
			return false;

		// Get the collection of matchers
		var matchers = session.ItemMatchers;

		// Return false if we weren't passed a valid matchers collection
		if (matchers == null)
			return false;

		// Loop through each matcher
		foreach (var matcher in matchers)
		{
			// Check for an early match result (no need to check other matchers)
			if (matcher.Match(session, new[] { item }, typedText, true) != null)
				return true;
		}

		// Hide the item since we did not have a match with any matcher
		return false;
	}

	/// <summary>
	/// Gets a value indicating whether the completion filter is active.
	/// </summary>
	/// <value><c>True</c> if the completion filter is active; otherwise, <c>false</c>.</value>
	public bool IsActive
	{
		get { return this.isActive; }
		set { this.isActive = value; }
	}
	private bool isActive;

	/// <summary>
	/// Gets a key that identifies the type of completion filter.
	/// </summary>
	/// <value>The key that identifies the type of completion filter.</value>
	public string Key
	{
		get { return ""; }
	}
}
