using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>Represents the object that can parse a VB document into AST nodes.</summary>
	/// <remarks>This object can be considered a parser factory.</remarks>
	public class VBParser : LLParserBase {
		/// <summary>Initializes a new instance of the <see cref="VBParser"/> class.</summary>
		/// <overloads>Initializes a new instance of the <see cref="VBParser"/> class.</overloads>
		public VBParser() : base(new VBGrammar()) {
		}

		/// <summary>Initializes a new instance of the <see cref="VBParser"/> class.</summary>
		/// <param name="grammar">A <see cref="Grammar"/> the parser will use to construct the AST tree.</param>
		public VBParser(Grammar grammar) : base(grammar) {
		}

		/// <summary>Creates an <see cref="ITokenReader"/> that supports scope-derived token key lookups.</summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> the token reader will read from.</param>
		/// <returns>An <see cref="ITokenReader"/> that supports scope-derived token key lookups.</returns>
		public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
			return new VBTokenReader(reader, new VBLexer());
		}
	}
}
