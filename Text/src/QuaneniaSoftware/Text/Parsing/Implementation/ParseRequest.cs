/*
 * Bundles what a parser needs for one request: a key, the parser, a text reader and, when built
 * from a snapshot, that snapshot. Both public constructors go through the private one, which
 * rejects a missing reader or parser; a null snapshot therefore fails as a missing reader.
 */
using System;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// The default <see cref="IParseRequest"/>.
	/// </summary>
	public class ParseRequest : IParseRequest {

		private string parseKey;
		private IParser parser;
		private ITextSnapshot snapshot;
		private ITextBufferReader textBufferReader;

		/// <summary>Initializes a request to parse a snapshot.</summary>
		public ParseRequest(string parseKey, ITextSnapshot snapshot, IParser parser)
			: this(parseKey, snapshot, (snapshot != null ? snapshot.GetReader(0).BufferReader : null), parser) {}

		/// <summary>Initializes a request to parse the text of a reader.</summary>
		public ParseRequest(string parseKey, ITextBufferReader textBufferReader, IParser parser)
			: this(parseKey, null, textBufferReader, parser) {}

		/// <summary>
		/// The snapshot may be null, because the reader constructor passes none. parseKey is not
		/// checked, so it may also be null.
		/// </summary>
		private ParseRequest(string parseKey, ITextSnapshot snapshot, ITextBufferReader textBufferReader, IParser parser) {
			if (textBufferReader == null)
				throw new ArgumentNullException("textBufferReader");
			if (parser == null)
				throw new ArgumentNullException("parser");
			this.parseKey = parseKey;
			this.snapshot = snapshot;
			this.textBufferReader = textBufferReader;
			this.parser = parser;
		}

		public string ParseKey {
			get { return parseKey; }
		}

		public IParser Parser {
			get { return parser; }
		}

		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public ITextBufferReader TextBufferReader {
			get { return textBufferReader; }
		}

		/// <summary>
		/// Free caller data that nothing in this class reads.
		/// </summary>
		public object Tag { get; set; }
	}
}
