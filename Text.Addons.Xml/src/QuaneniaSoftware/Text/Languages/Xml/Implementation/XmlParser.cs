namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System.Collections.Generic;
	using QuaneniaSoftware.Products.Text.Addons.Xml;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>Parses XML documents with the <see cref="XmlGrammar"/>, giving <see cref="IXmlParseData"/> with the errors of the language's <see cref="IXmlValidator"/>, if any.</summary>
	public class XmlParser : LLParserBase {

		private readonly XmlLexer lexer;

		/// <summary>Initializes a new instance of the <see cref="XmlParser"/> class.</summary>
		public XmlParser() : base(new XmlGrammar()) {
			lexer = new XmlLexer(new XmlClassificationTypeProvider());
		}

		/// <summary>Returns a reader of the tokens the grammar matches.</summary>
		/// <param name="reader">The text reader.</param>
		/// <returns>The token reader.</returns>
		public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
			return new XmlTokenReader(reader, lexer);
		}

		/// <summary>Parses the text of the request.</summary>
		/// <param name="request">The parse request.</param>
		/// <returns>The <see cref="IXmlParseData"/>.</returns>
		public override IParseData Parse(IParseRequest request) {
			ILLParseData data = (ILLParseData)base.Parse(request);
			List<IParseError> errors = new List<IParseError>(data.Errors);
			ITextSnapshot snapshot = data.Snapshot;

			// A document has exactly one root element
			int rootCount = 0;
			if ((data.Ast != null) && data.Ast.HasChildren) {
				foreach (IAstNode element in data.Ast.Children) {
					if ((++rootCount == 2) && (snapshot != null))
						errors.Add(new ParseError(ParseErrorLevel.Error, Resources.ParseErrorMultipleRootElements, snapshot.TextRangeToPositionRange(new TextRange(element.StartOffset.Value, element.EndOffset.Value))));
				}
			}
			if (rootCount == 0)
				errors.Add(new ParseError(ParseErrorLevel.Error, Resources.ParseErrorNoRootElement, new TextPositionRange(0, 0, 0, 0)));

			// A validator registered with the document's language adds its errors
			ICodeDocument document = (snapshot != null) ? snapshot.Document as ICodeDocument : null;
			IXmlValidator validator = ((document != null) && (document.Language != null)) ? document.Language.GetService<IXmlValidator>() : null;
			if (validator != null)
				errors.AddRange(validator.Validate(request));

			return new XmlParseData(data.Ast, errors, snapshot);
		}
	}
}
