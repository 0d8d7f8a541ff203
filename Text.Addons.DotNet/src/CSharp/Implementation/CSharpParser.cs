namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>
	/// Represents a parser for the C# language: an LL parser over a <see cref="CSharpGrammar"/>.
	/// </summary>
	public class CSharpParser : LLParserBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpParser"/> class with a new <see cref="CSharpGrammar"/>.
		/// </summary>
		public CSharpParser() : this(new CSharpGrammar()) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpParser"/> class.
		/// </summary>
		/// <param name="grammar">The <see cref="Grammar"/> to use.</param>
		public CSharpParser(Grammar grammar) : base(grammar) {
		}

		/// <summary>
		/// Creates the token reader the parser reads from: a <see cref="CSharpTokenReader"/> over a <see cref="CSharpLexer"/>.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The <see cref="ITokenReader"/>.</returns>
		public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
			return new CSharpTokenReader(reader, new CSharpLexer());
		}
	}
}
