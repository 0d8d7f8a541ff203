namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// What to search for and how.
	/// </summary>
	public interface ISearchOptions {

		/// <summary>Gets or sets the text to find.</summary>
		string FindText { get; set; }

		/// <summary>Gets or sets the text that replaces each match.</summary>
		string ReplaceText { get; set; }

		/// <summary>Gets or sets whether case must match.</summary>
		bool MatchCase { get; set; }

		/// <summary>Gets or sets whether matches must be whole words.</summary>
		bool MatchWholeWord { get; set; }

		/// <summary>Gets or sets whether the search goes backwards.</summary>
		bool SearchUp { get; set; }

		/// <summary>Gets or sets the pattern provider; <see langword="null"/> means <see cref="SearchPatternProviders.Normal"/>.</summary>
		ISearchPatternProvider PatternProvider { get; set; }
	}
}
