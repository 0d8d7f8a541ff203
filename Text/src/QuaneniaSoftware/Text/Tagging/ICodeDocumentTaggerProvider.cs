using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A language service that makes taggers for code documents.
	/// </summary>
	public interface ICodeDocumentTaggerProvider {

		/// <summary>Gets the tag types the provider's taggers make.</summary>
		IEnumerable<Type> TagTypes { get; }

		/// <summary>Returns a tagger of <typeparamref name="T"/> tags for the document, or <see langword="null"/>.</summary>
		ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag;
	}
}
