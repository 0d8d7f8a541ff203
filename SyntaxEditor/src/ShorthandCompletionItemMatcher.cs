using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Represents a <see cref="RegexCompletionItemMatcherBase"/> that uses a regular expression to match shorthand patterns.
/// </summary>
internal class ShorthandCompletionItemMatcher : RegexCompletionItemMatcherBase
{
	/// <summary>
	/// Gets a collection of text ranges that should be highlighted within the item text.
	/// </summary>
	/// <param name="session">The <see cref="ICompletionSession"/> context associated with the operation.</param>
	/// <param name="item">The <see cref="ICompletionItem"/> for which highlighted text ranges will be retrieved.</param>
	/// <param name="text">The text from which highlighted text ranges will be retrieved.</param>
	/// <returns>
	/// A collection containing the ranges of highlighted text.
	/// </returns>
	public override IEnumerable<QuaneniaSoftware.Text.TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text)
	{
		if (session == null) return null;
		if ((session.MatchOptions & CompletionMatchOptions.UseShorthand) != CompletionMatchOptions.UseShorthand) return null;
		return base.GetHighlightedTextRanges(session, item, text);
	}

	/// <summary>
	/// Gets a regular expression to use for matching the specified text.
	/// </summary>
	/// <param name="text">The text for which a regular expression will be returned.</param>
	/// <returns>
	/// A regular expression.
	/// </returns>
	protected override Regex GetRegex(string text)
	{
		if (text == null)
			throw new ArgumentNullException("text");

		// Create the regex pattern
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append(@"[0-9\w]*");

		// Loop through each letter in the text
		for (int index = 0; index < text.Length; index++)
		{
			if (index > 0)
				builder.Append(@"[0-9\w]*");
			builder.Append("(" + Regex.Escape(text[index].ToString()) + ")");
		}

		// Return the Regex instance
		return new Regex(builder.ToString(), RegexOptions.Singleline | RegexOptions.IgnoreCase);
	}

	/// <summary>
	/// Gets a key that identifies the type of item matcher.
	/// </summary>
	/// <value>The key that identifies the type of item matcher.</value>
	public override string Key
	{
		get { return "Contains"; }
	}

	/// <summary>
	/// Matches the specified item to the text and returns a value indicating if it matches.
	/// </summary>
	/// <param name="session">The <see cref="ICompletionSession"/> context associated with the operation.</param>
	/// <param name="items">The <see cref="ICompletionItem"/> items to match try to match.</param>
	/// <param name="text">The text to match.</param>
	/// <param name="uniqueFullMatchOnly">if set to <c>true</c> the item should return null if it is not a unique, full match; otherwise, <c>false</c>.</param>
	/// <returns>
	/// A <see cref="CompletionSelection"/> that represents the match, if one could be made; otherwise, <c>null</c>.
	/// </returns>
	public override CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly)
	{
		if (session == null) return null;
		if ((session.MatchOptions & CompletionMatchOptions.UseShorthand) != CompletionMatchOptions.UseShorthand) return null;
		return base.Match(session, items, text, uniqueFullMatchOnly);
	}
}
