/*
 * Collects the results of one search, together with the options and snapshot it used. Results is a
 * live list that TextSearcher fills after construction. PastDocumentEnd is set only inside this
 * assembly, when a wrapped search matched.
 */
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// The default <see cref="ISearchResultSet"/>.
	/// </summary>
	internal class SearchResultSet : ISearchResultSet {

		private ISearchOptions options;
		private ITextSnapshot snapshot;
		private List<ISearchResult> results = new List<ISearchResult>();

		internal SearchResultSet(ISearchOptions options, ITextSnapshot snapshot) {
			this.options = options;
			this.snapshot = snapshot;
		}

		public ISearchOptions Options {
			get { return options; }
		}

		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public IList<ISearchResult> Results {
			get { return results; }
		}

		public bool PastDocumentEnd { get; internal set; }
	}
}
