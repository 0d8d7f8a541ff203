using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// A completion list session: items, the text typed since it opened, and the selected item.
	/// </summary>
	public interface ICompletionSession : IIntelliPromptSession {

		/// <summary>Gets whether items no matcher matches are hidden.</summary>
		bool CanFilterUnmatchedItems { get; }

		/// <summary>Closes the item description popup.</summary>
		void CloseDescriptionTip();

		/// <summary>Inserts the selected item's text and closes the session.</summary>
		void Commit();

		/// <summary>Gets the filters a completion list may apply.</summary>
		IList<ICompletionFilter> Filters { get; }

		/// <summary>Gets the matchers that pick the item for the typed text, in the order they are asked.</summary>
		ICompletionItemMatcherCollection ItemMatchers { get; }

		/// <summary>Gets the items.</summary>
		IList<ICompletionItem> Items { get; }

		/// <summary>Gets or sets how typed text is matched.</summary>
		CompletionMatchOptions MatchOptions { get; set; }

		/// <summary>Shows the item description popup again after a delay.</summary>
		void RestartDescriptionTipTimer();

		/// <summary>Gets or sets the selected item.</summary>
		CompletionSelection Selection { get; set; }

		/// <summary>Sorts the items by text.</summary>
		void SortItems();

		/// <summary>Gets the text typed since the session opened.</summary>
		string TypedText { get; }
	}
}
