using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	/// <summary>
	/// Represents an <see cref="ICompletionItemMatcher"/> bahavior.
	/// </summary>
	public abstract class CompletionItemMatcherBase : ICompletionItemMatcher
	{
		/// <summary>
		/// Gets a key that identifies the type of item matcher.
		/// </summary>
		/// <value>The key that identifies the type of item matcher.</value>
		public abstract string Key
		{
			get;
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
		public abstract CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly);

		/// <summary>
		/// Gets a collection of text ranges that should be highlighted within the item text.
		/// </summary>
		/// <param name="session">The <see cref="ICompletionSession"/> context associated with the operation.</param>
		/// <param name="item">The <see cref="ICompletionItem"/> for which highlighted text ranges will be retrieved.</param>
		/// <param name="text">The text from which highlighted text ranges will be retrieved.</param>
		/// <returns>
		/// A collection containing the ranges of highlighted text.
		/// </returns>
		public virtual IEnumerable<QuaneniaSoftware.Text.TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text)
		{
			return null;
		}
	}
}
