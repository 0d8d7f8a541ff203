using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// A list of search pattern providers.
	/// </summary>
	public interface ISearchPatternProviderCollection : IList<ISearchPatternProvider> {
	}
}
