using System;
using System.Collections;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Represents a matcher that partially matches items based on straight text comparison of a shortened typed text.
/// </summary>
internal class DisplayTextCompletionItemMatcher : CompletionItemMatcherBase
{
	/// <summary>
	/// Gets a key that identifies the type of item matcher.
	/// </summary>
	/// <value>The key that identifies the type of item matcher.</value>
	public override string Key
	{
		get { return "Default"; }
	}

	/// <summary>
	/// Matches the specified item to the text and returns a value indicating if it matches.
	/// </summary>
	/// <param name="session">The <see cref="ICompletionSession"/> context associated with the operation.</param>
	/// <param name="items">The <see cref="ICompletionItem"/> items to match.</param>
	/// <param name="text">The text to match.</param>
	/// <param name="uniqueFullMatchOnly">if set to <c>true</c> the item should return null if it is not a unique, full match; otherwise, <c>false</c>.</param>
	/// <returns>
	/// A <see cref="CompletionSelection"/> that represents the match, if one could be made; otherwise, <c>null</c>.
	/// </returns>
	public override CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly)
	{
		if (uniqueFullMatchOnly)
			return null;

		if (session == null)
			throw new ArgumentNullException("session");
		if (items == null)
			throw new ArgumentNullException("items");
		if (text == null)
			throw new ArgumentNullException("text");

		bool targetsDisplayText = ((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
		ICompletionItem selection = null;
		int textLength = text.Length;

		// Shorten the text one character at a time until an item matches
		while ((selection == null) && (textLength > 1))
		{
			text = text.Substring(0, text.Length - 1);
			textLength = text.Length;

			foreach (ICompletionItem item in items)
			{
				String compareValue;
				if (targetsDisplayText)
					compareValue = item.Text ?? String.Empty;
				else
					compareValue = item.AutoCompletePreText ?? item.Text ?? String.Empty;

				if (String.Compare(text, 0, compareValue, 0, textLength, StringComparison.OrdinalIgnoreCase) == 0)
				{
					selection = item;
					break;
				}
			}
		}

		if (selection != null)
			return new CompletionSelection(selection, CompletionSelectionState.Partial);

		return null;
	}
}
