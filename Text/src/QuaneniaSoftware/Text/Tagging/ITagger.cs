using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// Gives the tags of a kind for ranges of a document.
	/// </summary>
	public interface ITagger<T> where T : ITag {

		/// <summary>Returns the tags that overlap the ranges; <paramref name="context"/> is caller data such as a view.</summary>
		IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context);

		/// <summary>Occurs when the tags of a range change.</summary>
		event EventHandler<TagsChangedEventArgs> TagsChanged;
	}
}
