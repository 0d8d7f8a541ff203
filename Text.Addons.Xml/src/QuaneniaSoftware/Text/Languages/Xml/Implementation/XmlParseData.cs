namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>The result of an XML parse: the AST, the errors and whether the document is well-formed.</summary>
	public class XmlParseData : LLParseData, IXmlParseData {

		/// <summary>Initializes a new instance of the <see cref="XmlParseData"/> class.</summary>
		/// <param name="ast">The root node of the AST.</param>
		/// <param name="errors">The parse errors.</param>
		/// <param name="snapshot">The snapshot that was parsed.</param>
		public XmlParseData(IAstNode ast, IEnumerable<IParseError> errors, ITextSnapshot snapshot) : base(ast, errors, snapshot) {}

		/// <summary>Gets whether the XML is well-formed: the parse found no error.</summary>
		public bool IsWellFormed {
			get {
				foreach (IParseError error in this.Errors) {
					if ((error.Level == ParseErrorLevel.Error) || (error.Level == ParseErrorLevel.Fatal))
						return false;
				}
				return true;
			}
		}
	}
}
