using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// Joins the tags of a kind from every tagger of a document.
	/// </summary>
	public interface ITagAggregator<T> : IDisposable where T : ITag {

		/// <summary>Returns the tags from every tagger that overlap the ranges.</summary>
		IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context);

		/// <summary>Occurs when any tagger's tags change.</summary>
		event EventHandler<TagsChangedEventArgs> TagsChanged;
	}
}
