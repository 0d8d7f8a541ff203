namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// Makes the search pattern providers a search view offers.
	/// </summary>
	public interface ISearchPatternProviderFactory {

		/// <summary>Returns the providers.</summary>
		ISearchPatternProviderCollection CreateProviders();
	}
}
