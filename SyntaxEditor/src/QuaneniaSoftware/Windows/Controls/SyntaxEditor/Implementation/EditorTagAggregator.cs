using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The tag aggregator of an editor view: the taggers of the document's language, and the document's outlining
	/// manager when it tags the same type (collapsed regions and their spacers).
	/// </summary>
	internal class EditorTagAggregator<T> : ITagAggregator<T> where T : ITag {

		private TagAggregator<T> languageAggregator;
		private ITagger<T> editorTagger;

		/// <summary>Initializes an aggregator for a document.</summary>
		public EditorTagAggregator(IEditorDocument document) {
			if (document == null)
				throw new ArgumentNullException("document");
			languageAggregator = new TagAggregator<T>(document);
			languageAggregator.TagsChanged += this.OnTagsChanged;
			editorTagger = document.OutliningManager as ITagger<T>;
			if (editorTagger != null)
				editorTagger.TagsChanged += this.OnTagsChanged;
		}

		public event EventHandler<TagsChangedEventArgs> TagsChanged;

		public IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			List<TagSnapshotRange<T>> result = new List<TagSnapshotRange<T>>();
			IEnumerable<TagSnapshotRange<T>> tags = languageAggregator.GetTags(snapshotRanges, context);
			if (tags != null)
				result.AddRange(tags);
			if (editorTagger != null) {
				tags = editorTagger.GetTags(snapshotRanges, context);
				if (tags != null)
					result.AddRange(tags);
			}
			return result;
		}

		private void OnTagsChanged(object sender, TagsChangedEventArgs e) {
			EventHandler<TagsChangedEventArgs> handler = this.TagsChanged;
			if (handler != null)
				handler(this, e);
		}

		public void Dispose() {
			languageAggregator.TagsChanged -= this.OnTagsChanged;
			languageAggregator.Dispose();
			if (editorTagger != null)
				editorTagger.TagsChanged -= this.OnTagsChanged;
		}
	}
}
