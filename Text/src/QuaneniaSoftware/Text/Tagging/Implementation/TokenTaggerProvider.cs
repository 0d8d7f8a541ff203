using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// A language service that gives each code document one <see cref="TokenTagger"/> for token and classification tags.
	/// </summary>
	public class TokenTaggerProvider : ICodeDocumentTaggerProvider {

		public IEnumerable<Type> TagTypes {
			get { return new Type[] { typeof(ITokenTag), typeof(IClassificationTag) }; }
		}

		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			if (document == null)
				throw new ArgumentNullException("document");
			if (typeof(T) != typeof(ITokenTag) && typeof(T) != typeof(IClassificationTag))
				return null;
			return document.Properties.GetOrCreateSingleton<TokenTagger>(typeof(ITagger<ITokenTag>), delegate() { return new TokenTagger(document); }) as ITagger<T>;
		}
	}
}
