namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// What a parser is asked to parse.
	/// </summary>
	public interface IParseRequest {

		/// <summary>Gets the key of the parse (usually the document's).</summary>
		string ParseKey { get; }

		/// <summary>Gets the parser to run.</summary>
		IParser Parser { get; }

		/// <summary>Gets the snapshot being parsed, or <see langword="null"/> when the text has none.</summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>Gets a reader over the text to parse.</summary>
		ITextBufferReader TextBufferReader { get; }

		/// <summary>Gets or sets an object the caller attaches.</summary>
		object Tag { get; set; }
	}
}
