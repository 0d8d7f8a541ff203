using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Represents a <see cref="RegexCompletionItemMatcherBase"/> that uses a regular expression to match acronym patterns.
/// </summary>
internal class AcronymCompletionItemMatcher : RegexCompletionItemMatcherBase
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
		if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms) return null;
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
		// Return null if there is no text
		if (string.IsNullOrEmpty(text))
			return null;

		// Uppercase all characters on first
		text = text.ToUpperInvariant();

		// Create the regex pattern, in which only word characters that are not uppercase are skipped
		const string skippedCharacters = @"[^\W\p{Lu}]*";
		StringBuilder builder = new StringBuilder();
		
		// The first character matches in either case if it is a letter
		if (!Char.IsLetter(text[0]))
			builder.Append(@"\b(" + Regex.Escape(text[0].ToString()) + @")" + skippedCharacters);
		else
			builder.Append(@"\b([" + Regex.Escape(Char.ToLowerInvariant(text[0]).ToString()) + Regex.Escape(Char.ToUpperInvariant(text[0]).ToString()) + @"])" + skippedCharacters);

		// Loop through each remaining letter in the text
		for (int index = 1; index < text.Length; index++)
		{
			// Skip word characters up to the next uppercase letter
			builder.Append(skippedCharacters);
			builder.Append("(" + Regex.Escape(text[index].ToString()) + @")" + skippedCharacters);
		}

		// Return the Regex instance
		return new Regex(builder.ToString(), RegexOptions.Singleline);
	}

	/// <summary>
	/// Gets a key that identifies the type of item matcher.
	/// </summary>
	/// <value>The key that identifies the type of item matcher.</value>
	public override string Key
	{
		get { return "Acronym"; }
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
		if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms) return null;
		return base.Match(session, items, text, uniqueFullMatchOnly);
	}
}
