namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// Makes the normal, regular expression and wildcard providers.
	/// </summary>
	public class DefaultSearchPatternProviderFactory : ISearchPatternProviderFactory {

		/// <summary>Returns the built-in providers.</summary>
		public ISearchPatternProviderCollection CreateProviders() {
			SearchPatternProviderCollection providers = new SearchPatternProviderCollection();
			providers.Add(SearchPatternProviders.Normal);
			providers.Add(SearchPatternProviders.RegularExpression);
			providers.Add(SearchPatternProviders.Wildcard);
			return providers;
		}
	}
}
