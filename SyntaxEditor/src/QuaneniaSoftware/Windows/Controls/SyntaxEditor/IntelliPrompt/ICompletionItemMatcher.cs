using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Picks the completion item that matches the typed text.
	/// </summary>
	public interface ICompletionItemMatcher : IKeyedObject {

		/// <summary>Returns the ranges of an item's text to highlight for the typed text, or <see langword="null"/>.</summary>
		IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text);

		/// <summary>Returns the item that matches the text, or <see langword="null"/>.</summary>
		CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly);
	}
}
