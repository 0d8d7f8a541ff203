/*
 * Merges tags of type T from every tagger that the document language's tagger providers make for
 * T. The constructor subscribes to language changes and attaches taggers. A language change
 * detaches them all, reattaches from the new language and raises TagsChanged over the whole
 * current snapshot. Each tagger's TagsChanged is re-raised with the aggregator as sender, and
 * Dispose removes both subscriptions.
 */
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// The default <see cref="ITagAggregator{T}"/>: joins the taggers that the document language's
	/// <see cref="ICodeDocumentTaggerProvider"/> services make for <typeparamref name="T"/>.
	/// </summary>
	public class TagAggregator<T> : ITagAggregator<T> where T : ITag {

		private ICodeDocument document;
		private List<ITagger<T>> taggers = new List<ITagger<T>>();

		/// <summary>Initializes an aggregator for a document.</summary>
		public TagAggregator(ICodeDocument document) {
			if (document == null)
				throw new ArgumentNullException("document");
			this.document = document;
			document.LanguageChanged += this.OnDocumentLanguageChanged;
			this.AttachTaggers();
		}

		/// <summary>Occurs when any tagger's tags change.</summary>
		public event EventHandler<TagsChangedEventArgs> TagsChanged;

		private void AttachTaggers() {
			if (document.Language == null)
				return;
			foreach (ICodeDocumentTaggerProvider provider in document.Language.GetServices<ICodeDocumentTaggerProvider>()) {
				bool makesType = false;
				foreach (Type tagType in provider.TagTypes) {
					// A provider qualifies if any type it lists is T or implements or derives from
					// T. For example, T = ITag accepts a provider that lists ITokenTag.
					if (typeof(T).IsAssignableFrom(tagType) || tagType == typeof(T))
						makesType = true;
				}
				if (!makesType)
					continue;
				ITagger<T> tagger = provider.GetTagger<T>(document);
				// Contains keeps a tagger from being added and subscribed twice when several
				// providers return the same instance.
				if (tagger != null && !taggers.Contains(tagger)) {
					taggers.Add(tagger);
					tagger.TagsChanged += this.OnTaggerTagsChanged;
				}
			}
		}

		private void DetachTaggers() {
			foreach (ITagger<T> tagger in taggers)
				tagger.TagsChanged -= this.OnTaggerTagsChanged;
			taggers.Clear();
		}

		public IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			// Tags are concatenated in tagger order, with no merging or duplicate removal. A null
			// result from a tagger is skipped.
			List<TagSnapshotRange<T>> result = new List<TagSnapshotRange<T>>();
			foreach (ITagger<T> tagger in taggers) {
				IEnumerable<TagSnapshotRange<T>> tags = tagger.GetTags(snapshotRanges, context);
				if (tags != null)
					result.AddRange(tags);
			}
			return result;
		}

		private void OnTaggerTagsChanged(object sender, TagsChangedEventArgs e) {
			EventHandler<TagsChangedEventArgs> handler = this.TagsChanged;
			if (handler != null)
				handler(this, e);
		}

		private void OnDocumentLanguageChanged(object sender, EventArgs e) {
			this.DetachTaggers();
			this.AttachTaggers();
			// Raised over the whole current snapshot, whether or not any tagger was attached.
			this.OnTaggerTagsChanged(this, new TagsChangedEventArgs(document.CurrentSnapshot.SnapshotRange));
		}

		/// <summary>Stops listening to the document and its taggers.</summary>
		public void Dispose() {
			document.LanguageChanged -= this.OnDocumentLanguageChanged;
			this.DetachTaggers();
		}
	}
}
