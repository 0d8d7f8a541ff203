using QuaneniaSoftware.Text.Searching.Implementation;

namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// The built-in search pattern providers.
	/// </summary>
	public static class SearchPatternProviders {

		/// <summary>Finds the text as written.</summary>
		public static readonly ISearchPatternProvider Normal = new NormalSearchPatternProvider();

		/// <summary>Takes the text as a regular expression.</summary>
		public static readonly ISearchPatternProvider RegularExpression = new RegexSearchPatternProvider();

		/// <summary>Takes the text as a wildcard pattern (* any run, ? any character, # any digit).</summary>
		public static readonly ISearchPatternProvider Wildcard = new WildcardSearchPatternProvider();
	}
}
