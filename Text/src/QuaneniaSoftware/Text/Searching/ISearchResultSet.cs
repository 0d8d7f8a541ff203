using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// The matches of a search.
	/// </summary>
	public interface ISearchResultSet {

		/// <summary>Gets the options searched with.</summary>
		ISearchOptions Options { get; }

		/// <summary>Gets the snapshot searched.</summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>Gets the matches.</summary>
		IList<ISearchResult> Results { get; }

		/// <summary>Gets whether the search went past the end (or start) and wrapped around.</summary>
		bool PastDocumentEnd { get; }
	}
}
