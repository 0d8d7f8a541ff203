using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// The default <see cref="ISearchPatternProviderCollection"/>.
	/// </summary>
	public class SearchPatternProviderCollection : Collection<ISearchPatternProvider>, ISearchPatternProviderCollection {
	}
}
