namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// One match of a search.
	/// </summary>
	public interface ISearchResult {

		/// <summary>Gets the range of the match.</summary>
		TextRange TextRange { get; }

		/// <summary>Gets the matched text.</summary>
		string Text { get; }

		/// <summary>Gets the text that would replace the match, or <see langword="null"/> if no replace text was given.</summary>
		string ReplaceText { get; }
	}
}
