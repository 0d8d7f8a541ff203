using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	/// <summary>
	/// Represents the base class from which completion item matchers that use a regular expression should derive.
	/// </summary>
	public abstract class RegexCompletionItemMatcherBase : CompletionItemMatcherBase
	{
		// Members
		internal Regex CompiledRegex;
		internal string LastText;

		/// <summary>
		/// Gets a regular expression to use for matching the specified text.
		/// </summary>
		/// <param name="text">The text for which a regular expression will be returned.</param>
		/// <returns>
		/// A regular expression.
		/// </returns>
		protected abstract Regex GetRegex(string text);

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
			if (session == null)
				throw new ArgumentNullException("session");
			if (item == null)
				throw new ArgumentNullException("item");
			if (text == null)
				throw new ArgumentNullException("text");

			string itemText = item.Text ?? String.Empty;

			// Update the regular expression if the text changed
			if (text != this.LastText)
			{
				this.LastText = text;
				this.CompiledRegex = this.GetRegex(text);
			}

			// Check the regular expression and match
			Regex regex = this.CompiledRegex;
			if (regex != null)
			{
				Match match = regex.Match(itemText);

				// See if we have any group matches (the first group is the entire string)
				if (match.Groups.Count > 1)
				{
					List<QuaneniaSoftware.Text.TextRange> ranges = new List<QuaneniaSoftware.Text.TextRange>();
					for (int index = 1; index < match.Groups.Count; index++)
						ranges.Add(QuaneniaSoftware.Text.TextRange.FromSpan(match.Groups[index].Index, match.Groups[index].Length));
					return ranges;
				}
			}

			return null;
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
			if (session == null)
				throw new ArgumentNullException("session");
			if (items == null)
				throw new ArgumentNullException("items");
			if (text == null)
				throw new ArgumentNullException("text");

			// Update the regular expression if the text changed
			if (text != this.LastText)
			{
				this.LastText = text;
				this.CompiledRegex = this.GetRegex(text);
			}

			Regex regex = this.CompiledRegex;
			if (regex == null)
				return null;

			bool targetsDisplayText = ((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
			ICompletionItem selection = null;
			bool foundUnique = false;
			foreach (ICompletionItem item in items)
			{
				// Get the text from which to check for a match
				string itemText;
				if (targetsDisplayText)
					itemText = item.Text ?? String.Empty;
				else
					itemText = item.AutoCompletePreText ?? item.Text ?? String.Empty;

				// Check the regular expression and match
				if (regex.IsMatch(itemText))
				{
					if (selection == null)
					{
						selection = item;
						foundUnique = uniqueFullMatchOnly;
						if (!foundUnique) break;
					}
					else
						return new CompletionSelection(selection, CompletionSelectionState.Partial);
				}
			}

			if (selection != null)
				return new CompletionSelection(selection, CompletionSelectionState.Full);

			return null;
		}
	}
}
