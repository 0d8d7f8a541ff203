namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>Reads the XML tokens the grammar matches: whitespace, comments, processing instructions and declarations are skipped.</summary>
	public class XmlTokenReader : MergableTokenReader {

		/// <summary>Initializes a new instance of the <see cref="XmlTokenReader"/> class.</summary>
		/// <param name="reader">The text reader.</param>
		/// <param name="lexer">The XML lexer.</param>
		public XmlTokenReader(ITextBufferReader reader, IMergableLexer lexer) : base(reader, lexer) {}

		/// <summary>Returns the next token that is not skipped.</summary>
		protected override IToken GetNextToken() {
			IToken token = base.GetNextToken();
			while ((token != null) && IsSkipped(token.Id))
				token = base.GetNextToken();
			return token;
		}

		private static bool IsSkipped(int id) {
			switch ((XmlTokenId)id) {
				case XmlTokenId.WhiteSpace:
				case XmlTokenId.TagWhiteSpace:
				case XmlTokenId.TagCommentBegin:
				case XmlTokenId.Comment:
				case XmlTokenId.TagCommentEnd:
				case XmlTokenId.PIBegin:
				case XmlTokenId.ProcessingInstruction:
				case XmlTokenId.PIEnd:
				case XmlTokenId.TagDeclBegin:
				case XmlTokenId.Declaration:
				case XmlTokenId.TagDeclEnd:
					return true;
				default:
					return false;
			}
		}
	}
}
