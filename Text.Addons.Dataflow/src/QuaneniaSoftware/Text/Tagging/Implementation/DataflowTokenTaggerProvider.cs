#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dataflow;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Products.Text.Addons.Dataflow;

namespace QuaneniaSoftware.Text.Tagging.Implementation
{
	/// <summary>
	/// Represents an <see cref="ITagger{TTag}"/> provider that returns a <see cref="TokenTagger"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Tagger")]
	public class DataflowTokenTaggerProvider : ICodeDocumentTaggerProvider, IOrderable {

		private Parser m_parser;
		private IClassificationTypeRegistry m_registry;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DataflowTokenTaggerProvider"/> class.
		/// </summary>
		public DataflowTokenTaggerProvider(Parser parser, IClassificationTypeRegistry registry) {
			if (parser == null) throw new ArgumentNullException("parser");
			if (parser.Lexer == null) throw new ArgumentException(SR.GetString(SRName.ExParserWithNoLexer), "parser");
			if (registry == null) throw new ArgumentNullException("registry");
			this.m_parser = parser;
			this.m_registry = registry;
		}

		/// <summary>
		/// Returns a tagger for the specified <see cref="ICodeDocument"/>.
		/// </summary>
		/// <returns>A tagger for the specified <see cref="ICodeDocument"/>, or <see langword="null"/> if one does not exist and the request should be passed up the chain to another provider.</returns>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			if (document == null) throw new ArgumentNullException("document");
			return document.Properties.GetOrCreateSingleton<ITagger<T>>(typeof(ITagger<ITokenTag>), delegate() { return new DataflowTokenTagger(document, this.m_parser, this.m_registry) as ITagger<T>; });
		}
		
		/// <summary>
		/// Gets the key that uniquely identifies this tagger.
		/// </summary>
		public string Key {
			get { return "Dataflow.Parser.Tagger"; }
		}

		/// <summary>
		/// Gets the <see cref="Ordering"/> relationships that describe how this tagger should be ordered in relation to other providers.
		/// </summary>
		public IEnumerable<Ordering> Orderings {
			get { return null; }
		}

		/// <summary>
		/// Gets a list of the tag types this provider can produce.
		/// </summary>
		public IEnumerable<Type> TagTypes {
			get {
				return new Type[] {
					typeof(ITokenTag), // Provides classifications and other tokenization information
					typeof(IClassificationTag) // Provides basic classifications
				};
			}
		}
	}
}
