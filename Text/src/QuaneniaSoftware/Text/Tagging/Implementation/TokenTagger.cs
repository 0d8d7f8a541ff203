using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// Tags each token the document language's lexer makes with a <see cref="TokenClassificationTag"/>.
	/// </summary>
	public class TokenTagger : ITagger<ITokenTag>, ITagger<IClassificationTag> {

		private ICodeDocument document;

		/// <summary>Initializes a tagger for a document.</summary>
		public TokenTagger(ICodeDocument document) {
			if (document == null)
				throw new ArgumentNullException("document");
			this.document = document;
			document.TextChanged += this.OnDocumentTextChanged;
			document.LanguageChanged += this.OnDocumentLanguageChanged;
		}

		/// <summary>Gets the document.</summary>
		public ICodeDocument Document {
			get { return document; }
		}

		/// <summary>Occurs when the tags of a range change.</summary>
		public event EventHandler<TagsChangedEventArgs> TagsChanged;

		/// <summary>Returns the classification type of a token; by default the one a dynamic lexer gave it.</summary>
		public virtual IClassificationType ClassifyToken(IToken token) {
			DynamicToken dynamicToken = token as DynamicToken;
			return (dynamicToken != null ? dynamicToken.ClassificationType : null);
		}

		/// <summary>Returns a tag for each token that overlaps (or, for an empty range, touches) the ranges.</summary>
		public IEnumerable<TagSnapshotRange<TokenClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges) {
			List<TagSnapshotRange<TokenClassificationTag>> result = new List<TagSnapshotRange<TokenClassificationTag>>();
			if (snapshotRanges == null)
				return result;
			foreach (TextSnapshotRange snapshotRange in snapshotRanges) {
				if (snapshotRange.IsDeleted)
					continue;
				ITextSnapshot snapshot = snapshotRange.Snapshot;
				TextRange range = snapshotRange.TextRange.NormalizedTextRange;
				ITextSnapshotReader reader = snapshot.GetReader(range.StartOffset);
				reader.GoToCurrentTokenStart();
				while (!reader.IsAtSnapshotEnd) {
					IToken token = reader.ReadToken();
					if (token == null || token.StartOffset > range.EndOffset || (token.StartOffset == range.EndOffset && !range.IsZeroLength))
						break;
					if (token.EndOffset < range.StartOffset)
						continue;
					result.Add(new TagSnapshotRange<TokenClassificationTag>(new TextSnapshotRange(snapshot, token.TextRange), new TokenClassificationTag(token, this.ClassifyToken(token))));
				}
			}
			return result;
		}

		IEnumerable<TagSnapshotRange<ITokenTag>> ITagger<ITokenTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			foreach (TagSnapshotRange<TokenClassificationTag> tagRange in this.GetTags(snapshotRanges))
				yield return new TagSnapshotRange<ITokenTag>(tagRange.SnapshotRange, tagRange.Tag);
		}

		IEnumerable<TagSnapshotRange<IClassificationTag>> ITagger<IClassificationTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			foreach (TagSnapshotRange<TokenClassificationTag> tagRange in this.GetTags(snapshotRanges)) {
				if (tagRange.Tag.ClassificationType != null)
					yield return new TagSnapshotRange<IClassificationTag>(tagRange.SnapshotRange, tagRange.Tag);
			}
		}

		private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e) {
			// A change can alter the lexical state of everything after it
			TextSnapshotRange changed = e.ChangedSnapshotRange;
			this.OnTagsChanged(new TagsChangedEventArgs(new TextSnapshotRange(e.NewSnapshot, changed.FirstOffset, e.NewSnapshot.Length)));
		}

		private void OnDocumentLanguageChanged(object sender, EventArgs e) {
			this.OnTagsChanged(new TagsChangedEventArgs(document.CurrentSnapshot.SnapshotRange));
		}

		/// <summary>Raises <see cref="TagsChanged"/>.</summary>
		protected virtual void OnTagsChanged(TagsChangedEventArgs e) {
			EventHandler<TagsChangedEventArgs> handler = this.TagsChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
